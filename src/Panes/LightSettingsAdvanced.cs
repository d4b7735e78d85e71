/*
 * Hosts a live image viewer above three tabs of trigger, imager and illumination controls, and
 * ties them to one device manager. Init must run before SetLanguage, GetTableViewNodes or
 * ContentParameters. Init hands the manager to the viewer and to each child control, and picks the
 * imager control by device version. It then binds the live-display checkbox and code-quality
 * switch to their boolean parameters. UnInit removes those handlers and releases the manager. The
 * Edit-menu calls and the table-view and parameter queries gather results from the child controls
 * on each tab.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Panes.Pane_Controls;
using Cognex.GalnoRia.DataMan.UI.Panes.Pane_Controls.RecipePane;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public partial class LightSettingsAdvanced : UserControl
	{
		#region Constructor.
	
		public LightSettingsAdvanced()
		{
			InitializeComponent();

			// Lets the pane use a transparent back color, matching the transparent illumination
			// child.
			SetStyle( ControlStyles.SupportsTransparentBackColor, true );
			System.Drawing.Icon icon = ImageListUtils.IconFromResource( "Cognex.GalnoRia.DataMan.UI.Images.Icons.taskbar.Monitor.ico" );

			ImageListUtils.AddIconImageToImageList( imageListButtons, icon );
			// The designer creates the image list empty, so the icon added just above lands at
			// index 0.
			checkBoxLiveDisplay.ImageIndex = 0;
		}

		#endregion

		/// <summary>
		/// Sets the language specific strings.
		/// </summary>
		public void SetLanguage()
		{
			tabPageTriggerSettings.Text = UIResources.GetString("tabPageTriggerSettings");
			tabPageImagerSettings.Text = UIResources.GetString("gbCameraSettings");
			checkBoxLiveDisplay.Text = UIResources.GetString("cbLiveDisplayEnabled");

			// Reads the manager, so calling this before Init or after UnInit throws. A device with
			// no internal illumination gets a different caption on the third tab.
			if(mManager.DeviceDetails.InternalIlluminationType == DataManDeviceDetails.InternalIlluminationTypes.NoInternalIllumination)
			{
				tabPageIlluminationSettings.Text = UIResources.GetString("SetupPaneName");
			}
			else
			{
				tabPageIlluminationSettings.Text = UIResources.GetString("gbLightSettings");
			}

			if( triggerSettings != null )
				triggerSettings.SetLanguage();

			if( lightSettings != null )
				lightSettings.SetLanguage();

			// The imager control can be either of two types, so each is tested before its
			// SetLanguage is called; if Init has not run, neither matches.
			if (_imagerSettings is ImagerControl)
			{
				(_imagerSettings as ImagerControl).SetLanguage();
			}
			else if (_imagerSettings is ImagerControlLegacy)
			{
				(_imagerSettings as ImagerControlLegacy).SetLanguage();
			}

         viewer.SetLanguage();
		}

		#region Data.

		/// <summary>
		/// Parameters this pane binds itself. Init adds the live-display parameter when the device
		/// has one, and the subscribe and unsubscribe helpers walk this list.
		/// </summary>
		private ArrayList mContentParameters = new ArrayList();

		private string codeQualityEnabledPathId = "/Code Quality Settings/Enabled";
		private string liveDisplayEnabledPathId = "/Communication/Interfaces/Input/Live image display";
		// disable button parameter is subscribed as a dependency -- do not add to mContentParameters
		private string disableButtonPathId = "/Communication/Interfaces/Input/Disable button";

		private List<TableViewNode> tableViewNodes = new List<TableViewNode>();

		#endregion

		/// <summary>
		/// Adds a node to the table view nodes of this pane.
		/// </summary>
		/// <param name="node"></param>
		protected void AddTableViewNode(TableViewNode node)
		{
			tableViewNodes.Add(node);
		}

		/// <summary>
		/// Clears the table view nodes of this pane.
		/// </summary>
		protected void ClearTableViewNodes()
		{
			tableViewNodes.Clear();
		}

		/// <summary>
		/// Returns the table view nodes of this pane and of its child controls.
		/// </summary>
		/// <returns></returns>
		public List<TableViewNode> GetTableViewNodes()
		{
			// Copies the pane's own nodes so callers cannot change the stored list. Child nodes
			// follow in the order trigger, imager, illumination.
			List<TableViewNode> ret =
				new List<TableViewNode>(tableViewNodes);
			ret.AddRange(triggerSettings.GetTableViewNodes());
			if (_imagerSettings is ImagerControl)
			{
				ret.AddRange((_imagerSettings as ImagerControl).GetTableViewNodes());
			}
			else if (_imagerSettings is ImagerControlLegacy)
			{
				ret.AddRange((_imagerSettings as ImagerControlLegacy).GetTableViewNodes());
			}
			ret.AddRange(lightSettings.GetTableViewNodes());
			return ret;
		}

		// Initialize the controls from values in the manager.

		public void Init(ManagerBase manager)
		{
			// Kept false until the end so tab selection changes made while the children set up are
			// not passed on to the manager.
			enableTabIndexChanged = false;
			mContentParameters.Clear();
			ClearTableViewNodes();
			mManager = manager;
			// we don't need to call DataManViewer.SetDevice, as the viewer is not going to receive any
			//  strings, so we just set the Manager property on the viewer and the viewer will get the
			//  images from the device
			viewer.Manager = manager;

			triggerSettings.Init(manager);

			// Removes any imager control left from an earlier Init before the one for this device
			// is added.
			tabPageImagerSettings.Controls.Clear();

			// Devices at version 4.0.0 or later get ImagerControl and older ones get
			// ImagerControlLegacy. An existing instance is reused only when its type already
			// matches.
			if (mManager.DeviceVersion >= new DeviceVersion("4.0.0"))
			{
				if (_imagerSettings == null || !(_imagerSettings is ImagerControl))
				{
					_imagerSettings = new ImagerControl();
				}

				(_imagerSettings as ImagerControl).Init(manager);
			}
			else
			{
				if (_imagerSettings == null || !(_imagerSettings is ImagerControlLegacy))
				{
					_imagerSettings = new ImagerControlLegacy();
				}

				(_imagerSettings as ImagerControlLegacy).Init(manager);
			}
			tabPageImagerSettings.Controls.Add(_imagerSettings);
			_imagerSettings.Dock = System.Windows.Forms.DockStyle.Fill;

         
			lightSettings.Init(manager);

			liveDisplayEnabledParameter = (BooleanParameter)mManager.CurrentParameter(liveDisplayEnabledPathId);
			// A device without the live-display parameter gets no checkbox at all.
			if (liveDisplayEnabledParameter == null)
			{
				checkBoxLiveDisplay.Visible = false;
			}
			else
			{
				mContentParameters.Add(liveDisplayEnabledParameter);
				checkBoxLiveDisplay.Visible = true;
				checkBoxLiveDisplay.Checked = liveDisplayEnabledParameter.Value;
				liveDisplayEnabledParameter.ValueChanged += new ParameterValueChangedHandler( liveDisplayEnabledParameter_ValueChanged );
			}

			codeQualityEnabledParameter = (BooleanParameter)manager.CurrentParameter(codeQualityEnabledPathId);
			// When code quality is on, the trigger and illumination tabs are disabled. For
			// example, a Value of true leaves only the imager tab usable. Without the parameter,
			// both tabs stay enabled.
			if (codeQualityEnabledParameter == null)
			{
				tabPageTriggerSettings.Enabled =
					tabPageIlluminationSettings.Enabled = true;
			}
			else
			{
				tabPageTriggerSettings.Enabled =
					tabPageIlluminationSettings.Enabled = !codeQualityEnabledParameter.Value;
				codeQualityEnabledParameter.ValueChanged += new ParameterValueChangedHandler( codeQualityEnabledParameter_ValueChanged );
			}

			SubscribeDependentParams();
         enableTabIndexChanged = true;
		}

		/// <summary>
		/// Adds or removes, per the flag, the handler that reports changes to the tuning pane, for
		/// every listed parameter except the disable-button and live-display ones.
		/// </summary>
		private void SubscribeTuningDependentParams( bool subscribe )
		{
			foreach (ContentParameter param in mContentParameters)
			{
				if (param != null && param.ParameterPathIdentifier != disableButtonPathId && param.ParameterPathIdentifier != liveDisplayEnabledPathId)
				{
					if (subscribe)
					{
						param.ValueChanged += new ParameterValueChangedHandler( tuningDependentParamToSubscribe_ValueChanged );
					}
					else
					{
						param.ValueChanged -= new ParameterValueChangedHandler( tuningDependentParamToSubscribe_ValueChanged );
					}
				}
			}
		}

		private void SubscribeDependentParams()
		{
			foreach (ContentParameter cp in mContentParameters)
			{
				if (cp != null)
				{
					// Collects every parameter that the Show or State expression refers to, so a
					// change to any of them re-evaluates the checkbox.
					HashSet<ContentParameter> dependencies = mManager.ExpressionDependsOn( cp.Show, cp );
					dependencies.UnionWith( mManager.ExpressionDependsOn( cp.State, cp ) );
					foreach (ContentParameter dependency in dependencies)
					{
						if (dependency != null)
						{
							dependency.ValueChanged += new ParameterValueChangedHandler( paramToSubscribe_ValueChanged );
						}
					}
				}
			}

			// Runs the handler once by hand so the checkbox's visibility and enabled state are
			// right before any dependency changes.
			paramToSubscribe_ValueChanged( this, new ParameterValueChangedEventArgs( false ) );

			SubscribeTuningDependentParams( true );
		}

		// Disconnect the controls.

		public void UnInit(ManagerBase manager)
		{
			if (liveDisplayEnabledParameter != null)
			{
				liveDisplayEnabledParameter.ValueChanged -= new ParameterValueChangedHandler( liveDisplayEnabledParameter_ValueChanged );
			}

			if (codeQualityEnabledParameter != null)
			{
				codeQualityEnabledParameter.ValueChanged -= new ParameterValueChangedHandler( codeQualityEnabledParameter_ValueChanged );
			}

			// Must run before the manager is cleared and before the parameter list is emptied,
			// because it walks that list and asks the manager for each expression's dependencies.
			UnSubscribeDependentParams();
			ClearTableViewNodes();

			enableTabIndexChanged = false;
			mManager = null;

			if (doUpdateDisplay != null)
			{
				doUpdateDisplay.Set();
			}

			mContentParameters.Clear();
		}

		private void UnSubscribeDependentParams()
		{
			foreach (ContentParameter cp in mContentParameters)
			{
				if (cp != null)
				{
					HashSet<ContentParameter> dependencies = mManager.ExpressionDependsOn( cp.Show, cp );
					dependencies.UnionWith( mManager.ExpressionDependsOn( cp.State, cp ) );
					foreach (ContentParameter dependency in dependencies)
					{
						if (dependency != null)
						{
							// Removing a freshly created delegate works because delegates for the
							// same method and target compare equal.
							dependency.ValueChanged -= new ParameterValueChangedHandler( paramToSubscribe_ValueChanged );
						}
					}
				}
			}

			SubscribeTuningDependentParams( false );
		}

		public Cognex.GalnoRia.DataMan.UIBase.Controls.Viewer LSViewer
		{
			get
			{
				return viewer;
			}
		}

		public ArrayList ContentParameters
		{
			get
			{
				// Gathers the pane's own parameters first, then trigger, illumination and imager
				// parameters, which is a different order from GetTableViewNodes.
				ArrayList allContentParameters = new ArrayList();
				allContentParameters.AddRange( mContentParameters );
				allContentParameters.AddRange( triggerSettings.ContentParameters );
				allContentParameters.AddRange( lightSettings.ContentParameters );

				if (_imagerSettings is ImagerControl)
				{
					allContentParameters.AddRange((_imagerSettings as ImagerControl).ContentParameters);
				}
				else if (_imagerSettings is ImagerControlLegacy)
				{
					allContentParameters.AddRange((_imagerSettings as ImagerControlLegacy).ContentParameters);
				}

				return allContentParameters;
			}
		}

		#region Edit Menu Action Methods



		[System.ComponentModel.ReadOnly( true )]
		[System.ComponentModel.Browsable( false )]
		[System.ComponentModel.Description( "This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern." )]
		public void Cut()
		{
			// Does nothing while hidden. Otherwise it forwards to the first control of every tab
			// page, which must be a PaneTabPageBase.
			if (!Visible)
				return;

			foreach (TabPage tabpage in tabControlSettings.TabPages)
			{
				(tabpage.Controls[0] as PaneTabPageBase).Cut();
			}
		}

		[System.ComponentModel.ReadOnly( true )]
		[System.ComponentModel.Browsable( false )]
		[System.ComponentModel.Description( "This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern." )]
		public void Copy()
		{
			if (!Visible)
				return;

			foreach (TabPage tabpage in tabControlSettings.TabPages)
			{
				(tabpage.Controls[0] as PaneTabPageBase).Copy();
			}
		}

		[System.ComponentModel.ReadOnly( true )]
		[System.ComponentModel.Browsable( false )]
		[System.ComponentModel.Description( "This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern." )]
		public void Paste()
		{
			if (!Visible)
				return;

			foreach (TabPage tabpage in tabControlSettings.TabPages)
			{
				( tabpage.Controls[ 0 ] as PaneTabPageBase ).Paste();
			}
		}


		#endregion

		#region Things to do when contentparameters value changes.

		private void tuningDependentParamToSubscribe_ValueChanged( object sender, ParameterValueChangedEventArgs e )
		{
			// Tells the tuning pane that a tuning result no longer holds; it does nothing when no
			// tuning pane exists or the sender is not a ContentParameter.
			if (PaneManager.TuningPane != null)
			{
				ContentParameter paramToSubscribe = sender as ContentParameter;
				if (paramToSubscribe != null)
				{
					PaneManager.TuningPane.TuningInvalid( paramToSubscribe );
				}
			}
		}

		private void paramToSubscribe_ValueChanged( object sender, ParameterValueChangedEventArgs e )
		{
			// Returns early after UnInit has cleared the manager.
			if (mManager == null)
				return;

			if (liveDisplayEnabledParameter != null) // LiveDisplay is optional parameter
			{
				// The parameter's Show expression decides the checkbox's visibility and its State
				// expression decides whether it is enabled.
				checkBoxLiveDisplay.Visible = mManager.EvaluateExpression( liveDisplayEnabledParameter.Show, liveDisplayEnabledParameter );
				checkBoxLiveDisplay.Enabled = mManager.EvaluateExpression( liveDisplayEnabledParameter.State, liveDisplayEnabledParameter );
			}
		}

		private void codeQualityEnabledParameter_ValueChanged( object sender, ParameterValueChangedEventArgs e )
		{
			// Repeats the rule Init uses, so the tabs follow later changes to the code-quality
			// switch.
			tabPageTriggerSettings.Enabled =
				tabPageIlluminationSettings.Enabled = !codeQualityEnabledParameter.Value;
		}

		private void liveDisplayEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Setting Checked here raises CheckedChanged, which passes the state back through
			// HandleCheckboxBoundToParam.
			checkBoxLiveDisplay.Checked = liveDisplayEnabledParameter.Value;
		}

		#endregion

		#region Events from checkboxes.
		
		private void checkBoxLiveDisplay_CheckedChanged(object sender, EventArgs e)
		{
			PaneBase.HandleCheckboxBoundToParam( checkBoxLiveDisplay, liveDisplayEnabledParameter );
		}

		#endregion

		public bool ViewerImageDisplayed
		{
			get
			{
				// True once the viewer holds an image, false before any arrives.
				return viewer.Image != null;
			}
		}


		public bool SetCurrentTabPageByName(string tabPageName)
		{
			foreach (TabPage tabPage in tabControlSettings.TabPages)
			{
				// Matches the control Name, such as "tabPageImagerSettings", not the translated
				// tab text; returns false when no page has that name.
				if (tabPage.Name == tabPageName)
				{
					tabControlSettings.SelectedTab = tabPage;
					return true;
				}
			}
			return false;
		}


		public TabPage CurrentTabPage
		{
			get
			{
				return tabControlSettings.SelectedTab;
			}
		}

		private void tabControlSettings_SelectedIndexChanged(object sender, EventArgs e)
		{
         // Forwards only after Init has finished and only when the control three levels up is a
         // PaneBase. That ancestor, not the tab control, is passed to the manager as the sender.
         if( enableTabIndexChanged && ( Parent != null ) &&
             ( Parent.Parent != null ) &&
             ( Parent.Parent.Parent != null ) &&
             ( Parent.Parent.Parent is PaneBase ) )
         {
            mManager.OnTabIndexChanged( Parent.Parent.Parent, e );
         }
		}

		#region Member Data
		private ManagerBase mManager;

		private AutoResetEvent doUpdateDisplay;

		private UserControl _imagerSettings;
		
		/// <summary>
		/// False during Init and after UnInit, which keeps tab changes from reaching a manager that
		/// is missing or still setting up.
		/// </summary>
		private bool enableTabIndexChanged;

		private BooleanParameter codeQualityEnabledParameter;
		private BooleanParameter liveDisplayEnabledParameter;
		#endregion

	}
}
