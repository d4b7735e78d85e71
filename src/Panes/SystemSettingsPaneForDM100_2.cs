/*
 * A settings pane that binds two device parameters, the I/O module choice and the device name, to
 * a combo box and a text box. It hosts the input and output sub-panes in tabs and registers four
 * dialogs under their localized titles. Assigning a non-null Manager runs Init, which looks up
 * both parameters by path, keeps each control and its parameter in step through ValueChanged
 * handlers, and subscribes to every parameter their Show and State expressions depend on.
 * Assigning null runs UnInit, which detaches the same handlers. Clipboard commands reach the
 * output sub-pane and the device-name box only while the pane is visible.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	using Cognex.GalnoRia.DataMan.Business;
	using Cognex.GalnoRia.DataMan.DataObjects;
	using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
	using Cognex.GalnoRia.DataMan.UI;
	using Cognex.GalnoRia.DataMan.UIBase;
	using Cognex.GalnoRia.DataMan.UI.Panes;
	using Cognex.GalnoRia.DataMan.UI.Resources;
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;


	/// <summary>
	/// Summary description for SystemSettingsPane.
	/// </summary>
	public class SystemSettingsPaneForDM100_2 : PaneBase
	{
		#region [ designer stuff ]
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ComboBox comboBoxIOModule;
		private System.Windows.Forms.TabControl tabControlIO;
		private System.Windows.Forms.TabPage tabPageInputs;
		private System.Windows.Forms.TabPage tabPageOutputs;
		private SystemSettingsOutput systemSettingsOutput;
		private SystemSettingsInput systemSettingsInput;
		private System.Windows.Forms.GroupBox groupBoxDeviceName;
		private System.Windows.Forms.TextBox textBoxDeviceName;
		private System.Windows.Forms.GroupBox groupBoxIOModule;
		private System.Windows.Forms.Panel panelBack;
		#endregion

		public SystemSettingsPaneForDM100_2()
		{
			InitializeComponent();

			string resourceString 	= UIResources.GetString("SystemSettingsPaneName");
			mMenuItemName  = resourceString;
		
			
			this.Text      = this.TitleText = resourceString;
			
			// Dialogs is keyed by each dialog's Text, and Hashtable.Add throws if two dialogs
			// share a title. DialogNamesOrdered keeps the insertion order, which a Hashtable does
			// not preserve.
			this.Dialogs = new System.Collections.Hashtable();
			this.DialogNamesOrdered = new ArrayList();

			TimeoutsDialog dlg1   = new TimeoutsDialog();
			this.Dialogs.Add(dlg1.Text, dlg1);
			this.DialogNamesOrdered.Add(dlg1.Text);

			PresentationModeDialog dlg2 = new PresentationModeDialog();
			this.Dialogs.Add(dlg2.Text, dlg2);
			this.DialogNamesOrdered.Add(dlg2.Text);

			StartupMessageDialog dlg3 = new StartupMessageDialog();
			this.Dialogs.Add(dlg3.Text, dlg3);
			this.DialogNamesOrdered.Add(dlg3.Text);

			ResultsLoggingDialog dlg4 = new ResultsLoggingDialog();
			this.Dialogs.Add(dlg4.Text, dlg4);
			this.DialogNamesOrdered.Add(dlg4.Text);
      }

		/// <summary>
		/// The dialog titles change with the language, and they are also the Hashtable keys. So
		/// each dialog relabels itself first, and then both collections are rebuilt under the new
		/// titles.
		/// </summary>
		public override void SetLanguage()
		{
			string resourceString 	= UIResources.GetString("SystemSettingsPaneName");
			mMenuItemName  = resourceString;
		
			this.Text      = this.TitleText = resourceString;
			TimeoutsDialog dlg1 = null;
			PresentationModeDialog dlg2 = null;
			StartupMessageDialog dlg3 = null;
         ResultsLoggingDialog dlg4 = null;
			// Hashtable enumeration order is unspecified, so the loop finds each dialog by its
			// type rather than by its position.
			foreach(PaneDialogBase dlg in this.Dialogs.Values)
			{
				if (dlg is TimeoutsDialog) 
				{
					dlg1 = dlg as TimeoutsDialog;
					dlg1.SetLanguage();;
				}
				else if (dlg is PresentationModeDialog)
				{
					dlg2 = dlg as PresentationModeDialog;
					dlg2.SetLanguage();
				}
				else if (dlg is StartupMessageDialog)
				{
					dlg3 = dlg as StartupMessageDialog;
					dlg3.SetLanguage();
				}
            else if (dlg is ResultsLoggingDialog)
            {
               dlg4 = dlg as ResultsLoggingDialog;
               dlg4.SetLanguage();
            }
			}
			// Re-adding in a fixed order (Timeouts, PresentationMode, StartupMessage,
			// ResultsLogging) gives DialogNamesOrdered the same order the constructor built,
			// whatever order the loop visited them in.
			this.Dialogs.Clear();
			this.DialogNamesOrdered.Clear();
			this.Dialogs.Add(dlg1.Text, dlg1);
			this.DialogNamesOrdered.Add(dlg1.Text);

			this.Dialogs.Add(dlg2.Text, dlg2);
			this.DialogNamesOrdered.Add(dlg2.Text);

			this.Dialogs.Add(dlg3.Text, dlg3);
			this.DialogNamesOrdered.Add(dlg3.Text);

         this.Dialogs.Add(dlg4.Text, dlg4);
         this.DialogNamesOrdered.Add(dlg4.Text);

         groupBoxIOModule.Text                              = UIResources.GetString("lblIOModule");
			groupBoxDeviceName.Text                            = UIResources.GetString("gbDeviceName");
			tabPageInputs.Text                                 = UIResources.GetString("tcInputs");
			tabPageOutputs.Text                                = UIResources.GetString("tcOutputs");
			
			// The parameter exists only after Manager has been set. Refilling the combo replaces
			// its items with names in the current language.
			if (ioModuleParameter != null) 
			{
				PaneUtils.InitEnumerationCombo(comboBoxIOModule, ioModuleParameter);
			}
			systemSettingsInput.SetLanguage();
      systemSettingsOutput.SetLanguage();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemSettingsPaneForDM100_2));
            this.panelBack = new System.Windows.Forms.Panel();
            this.groupBoxDeviceName = new System.Windows.Forms.GroupBox();
            this.textBoxDeviceName = new System.Windows.Forms.TextBox();
            this.groupBoxIOModule = new System.Windows.Forms.GroupBox();
            this.comboBoxIOModule = new System.Windows.Forms.ComboBox();
            this.tabControlIO = new System.Windows.Forms.TabControl();
            this.tabPageInputs = new System.Windows.Forms.TabPage();
            this.systemSettingsInput = new Cognex.GalnoRia.DataMan.UI.Panes.SystemSettingsInput();
            this.tabPageOutputs = new System.Windows.Forms.TabPage();
            this.systemSettingsOutput = new Cognex.GalnoRia.DataMan.UI.Panes.SystemSettingsOutput();
            this.panelBack.SuspendLayout();
            this.groupBoxDeviceName.SuspendLayout();
            this.groupBoxIOModule.SuspendLayout();
            this.tabControlIO.SuspendLayout();
            this.tabPageInputs.SuspendLayout();
            this.tabPageOutputs.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.groupBoxDeviceName);
            this.panelBack.Controls.Add(this.groupBoxIOModule);
            this.panelBack.Controls.Add(this.tabControlIO);
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(464, 568);
            this.panelBack.TabIndex = 0;
            // 
            // groupBoxDeviceName
            // 
            this.groupBoxDeviceName.Controls.Add(this.textBoxDeviceName);
            this.groupBoxDeviceName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxDeviceName.Location = new System.Drawing.Point(232, 3);
            this.groupBoxDeviceName.Name = "groupBoxDeviceName";
            this.groupBoxDeviceName.Size = new System.Drawing.Size(228, 50);
            this.groupBoxDeviceName.TabIndex = 4;
            this.groupBoxDeviceName.TabStop = false;
            this.groupBoxDeviceName.Text = "Device Name";
            // 
            // textBoxDeviceName
            // 
            this.textBoxDeviceName.Location = new System.Drawing.Point(7, 19);
            this.textBoxDeviceName.Name = "textBoxDeviceName";
            this.textBoxDeviceName.Size = new System.Drawing.Size(215, 20);
            this.textBoxDeviceName.TabIndex = 0;
            this.textBoxDeviceName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxDeviceName_KeyDown);
            this.textBoxDeviceName.Leave += new System.EventHandler(this.textBoxDeviceName_Leave);
            // 
            // groupBoxIOModule
            // 
            this.groupBoxIOModule.Controls.Add(this.comboBoxIOModule);
            this.groupBoxIOModule.Location = new System.Drawing.Point(4, 3);
            this.groupBoxIOModule.Name = "groupBoxIOModule";
            this.groupBoxIOModule.Size = new System.Drawing.Size(228, 50);
            this.groupBoxIOModule.TabIndex = 3;
            this.groupBoxIOModule.TabStop = false;
            this.groupBoxIOModule.Text = "IOModule";
            // 
            // comboBoxIOModule
            // 
            this.comboBoxIOModule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIOModule.Location = new System.Drawing.Point(6, 19);
            this.comboBoxIOModule.Name = "comboBoxIOModule";
            this.comboBoxIOModule.Size = new System.Drawing.Size(216, 21);
            this.comboBoxIOModule.TabIndex = 1;
            this.comboBoxIOModule.SelectedIndexChanged += new System.EventHandler(this.comboBoxIOModule_SelectedIndexChanged);
            // 
            // tabControlIO
            // 
            this.tabControlIO.Controls.Add(this.tabPageInputs);
            this.tabControlIO.Controls.Add(this.tabPageOutputs);
            this.tabControlIO.Location = new System.Drawing.Point(0, 64);
            this.tabControlIO.Name = "tabControlIO";
            this.tabControlIO.SelectedIndex = 0;
            this.tabControlIO.Size = new System.Drawing.Size(464, 496);
            this.tabControlIO.TabIndex = 2;
            // 
            // tabPageInputs
            // 
            this.tabPageInputs.Controls.Add(this.systemSettingsInput);
            this.tabPageInputs.Location = new System.Drawing.Point(4, 22);
            this.tabPageInputs.Name = "tabPageInputs";
            this.tabPageInputs.Size = new System.Drawing.Size(456, 470);
            this.tabPageInputs.TabIndex = 0;
            this.tabPageInputs.Text = "In";
            // 
            // systemSettingsInput
            // 
            this.systemSettingsInput.Location = new System.Drawing.Point(0, 0);
            this.systemSettingsInput.Name = "systemSettingsInput";
            this.systemSettingsInput.Size = new System.Drawing.Size(456, 472);
            this.systemSettingsInput.TabIndex = 0;
            // 
            // tabPageOutputs
            // 
            this.tabPageOutputs.Controls.Add(this.systemSettingsOutput);
            this.tabPageOutputs.Location = new System.Drawing.Point(4, 22);
            this.tabPageOutputs.Name = "tabPageOutputs";
            this.tabPageOutputs.Size = new System.Drawing.Size(456, 470);
            this.tabPageOutputs.TabIndex = 1;
            this.tabPageOutputs.Text = "Out";
            // 
            // systemSettingsOutput
            // 
            this.systemSettingsOutput.Location = new System.Drawing.Point(0, 0);
            this.systemSettingsOutput.Name = "systemSettingsOutput";
            this.systemSettingsOutput.Size = new System.Drawing.Size(456, 472);
            this.systemSettingsOutput.TabIndex = 0;
            // 
            // SystemSettingsPaneForDM100_2
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panelBack);
            this.MenuItemImage = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImage")));
            this.MenuItemImageGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemImageGr")));
            this.Name = "SystemSettingsPaneForDM100_2";
            this.Size = new System.Drawing.Size(464, 568);
            this.VisibleChanged += new System.EventHandler(this.SystemSettingsPaneForDM100_VisibleChanged);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.SystemSettingsPane_Layout);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.groupBoxDeviceName.ResumeLayout(false);
            this.groupBoxDeviceName.PerformLayout();
            this.groupBoxIOModule.ResumeLayout(false);
            this.tabControlIO.ResumeLayout(false);
            this.tabPageInputs.ResumeLayout(false);
            this.tabPageOutputs.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion
		/// <summary>
		/// Path keys into the main setup's ContentDataObjects table. Init reads both parameters
		/// through them.
		/// </summary>
		private string ioModulePathId    = "/Communication/IO Module";
		private string deviceNamePathId  = "/Info/Device name";
		private string mMenuItemName;
		private bool mAdvanced;
		/// <summary>
		/// The parameter is null when the device setup has no entry at its path, and its group box
		/// is then hidden.
		/// </summary>
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter ioModuleParameter;
		private Cognex.GalnoRia.DataMan.DataObjects.Parameters.TextParameter deviceNameParameter;
		private Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager;

		/// <summary>
		/// Called from the Manager setter once mManager is assigned. It resolves both parameters,
		/// initializes their controls, wires dependency tracking and then initializes both
		/// sub-panes with the same manager.
		/// </summary>
		private void Init()
		{
			// Name comes from the English resource string, kept apart from the localized Text.
			this.Name       = UIResources.GetString("SystemSettingsPaneNameEnglish");

			// For matching devices the numeric ID is appended. For example, an ID of 123 gives
			// "<English name>.123".
			if (mManager.IsDeviceIDOneOf(DeviceID.ClassID5))
				this.Name += "." + mManager.DeviceIDAsInt32.ToString();
										
			// Both parameters are added even when null. The subscription loops and the handler
			// skip null entries.
			mContentParameters.Clear();

			// The explicit cast throws if the entry at this path is not an EnumerationParameter.
			ioModuleParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[ioModulePathId];
			mContentParameters.Add(ioModuleParameter);

			if (ioModuleParameter == null)
				groupBoxIOModule.Visible = false;
			else
			{
				groupBoxIOModule.Visible = true;
				PaneUtils.InitEnumerationCombo(comboBoxIOModule, ioModuleParameter);
				// External changes to the I/O module value move the combo selection to match.
				ioModuleParameter.ValueChanged += new ParameterValueChangedHandler(ioModuleParameter_ValueChanged);
			}

			deviceNameParameter = (TextParameter)mManager.SetupContainer.MainSetup.ContentDataObjects[deviceNamePathId];
			mContentParameters.Add(deviceNameParameter);
			
			if (deviceNameParameter == null)
				groupBoxDeviceName.Visible = false;
			else
			{
				groupBoxDeviceName.Visible = true;
				// MaxLength stops the user from typing more characters than the parameter's Length
				// allows.
				textBoxDeviceName.MaxLength = deviceNameParameter.Length;
				textBoxDeviceName.Text = deviceNameParameter.Value;
				deviceNameParameter.ValueChanged += new ParameterValueChangedHandler(deviceNameParameter_ValueChanged);
			}

			// Must run after both parameters are in mContentParameters, because the subscription
			// walks that list.
			SubscribeDependentParams();

			systemSettingsInput.Init(mManager);
			systemSettingsOutput.Init(mManager);
		}
		/// <summary>
		/// For each parameter, collects into col every parameter that its Show or State expression
		/// refers to. It attaches the visibility refresh handler to each one, so a change in any of
		/// them re-evaluates the group boxes.
		/// </summary>
		private void SubscribeDependentParams()
		{
			ContentParameterCollection col;
			foreach (ContentParameter p in this.mContentParameters)
			{
				if (p != null)
				{
					col = new ContentParameterCollection();
					this.mManager.ExpressionDependsOn(p.Show,  p, col);
					this.mManager.ExpressionDependsOn(p.State, p, col);
			
					foreach (ContentParameter param in col.ToArray() )
					{
						if (param != null)
							param.ValueChanged += new ParameterValueChangedHandler(this.paramToSubscribe_ValueChanged);
					}
				}
			}
			// A direct call applies the current Show and State results at once, without waiting
			// for a dependency to change.
			this.paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
		}

		private void UnInit()
		{
			if (ioModuleParameter != null)
				ioModuleParameter.ValueChanged -= new ParameterValueChangedHandler(ioModuleParameter_ValueChanged);

			if (deviceNameParameter != null)
				deviceNameParameter.ValueChanged -= new ParameterValueChangedHandler(deviceNameParameter_ValueChanged);

			UnSubscribeDependentParams();
				
			systemSettingsInput.UnInit();
			systemSettingsOutput.UnInit();
		}
		/// <summary>
		/// Rebuilds the dependency set the same way the subscription did, so each -= matches a
		/// handler that was added. This relies on mContentParameters and the expressions being
		/// unchanged since Init.
		/// </summary>
		private void UnSubscribeDependentParams()
		{
			ContentParameterCollection col;
			foreach (ContentParameter p in this.mContentParameters)
			{
				if (p != null)
				{
					col = new ContentParameterCollection();
					this.mManager.ExpressionDependsOn(p.Show,  p, col);
					this.mManager.ExpressionDependsOn(p.State, p, col);
			
					foreach (ContentParameter param in col.ToArray() )
					{
						if (param != null)
							param.ValueChanged -= new ParameterValueChangedHandler(this.paramToSubscribe_ValueChanged);
					}
				}
			}
		}
		/// <summary>
		/// Forwards the call to every ResultsLoggingDialog registered in Dialogs. RemoveSecret
		/// below does the same for the opposite call.
		/// </summary>
		public void AddSecret()
		{
			foreach(DictionaryEntry entry in this.Dialogs)
			{
				if (entry.Value is ResultsLoggingDialog)
				{
					((ResultsLoggingDialog)entry.Value).AddSecret();
				}
			}
		}

		public void RemoveSecret()
		{
			foreach(DictionaryEntry entry in this.Dialogs)
			{
				if (entry.Value is ResultsLoggingDialog)
				{
					((ResultsLoggingDialog)entry.Value).RemoveSecret();
				}
			}
		}
		/// <summary>
		/// Maps the selected localized item text back to its integer value through
		/// ItemLocalizedToVal.
		/// </summary>
		private void comboBoxIOModule_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ioModuleParameter.Value = (int)ioModuleParameter.ItemLocalizedToVal[comboBoxIOModule.SelectedItem];
		}

		/// <summary>
		/// Enter commits the typed name. The Leave handler below also commits, so an edit is pushed
		/// when focus moves away as well.
		/// </summary>
		private void textBoxDeviceName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
				deviceNameParameter.Value = textBoxDeviceName.Text;
		}

		private void textBoxDeviceName_Leave(object sender, System.EventArgs e)
		{
			deviceNameParameter.Value = textBoxDeviceName.Text;
		}

		/// <summary>
		/// The reverse mapping, Val2ItemLocalized, turns the stored value into the localized item
		/// to select.
		/// </summary>
		private void ioModuleParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			comboBoxIOModule.SelectedItem = ioModuleParameter.Val2ItemLocalized[ioModuleParameter.Value];
		}

		private void deviceNameParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			textBoxDeviceName.Text = deviceNameParameter.Value;
		}

		/// <summary>
		/// Places panelBack 8 pixels below the pane title and sizes it to the furthest right and
		/// bottom edges of its children. The pane itself keeps a fixed width of 464 and takes the
		/// height of its lowest child.
		/// </summary>
		private void SystemSettingsPane_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			int titleBottom = this.GetTitleBottom();
			this.panelBack.Location = new Point(0, titleBottom + 8);

			int largestBottomValue = this.GetLargestBottomValue(this.panelBack);
			int largestRightValue  = this.GetLargestRightValue(this.panelBack);
			this.panelBack.Size = new Size(largestRightValue, largestBottomValue);
			
			largestBottomValue = this.GetLargestBottomValue(this);
			largestRightValue  = this.GetLargestRightValue(this);
			this.Size = new Size(464, largestBottomValue);
		}
		#region Public Interface
        /// <summary>
        /// Cuts selected text.
        /// </summary>
		[Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
		"It is analgous to the Model from the MVC pattern."),
		ReadOnlyAttribute(true), BrowsableAttribute (false)]
		public override void Cut()
		{
         // Does nothing while hidden. Otherwise the output sub-pane gets the command first, and
         // the device-name box cuts only when it has focus and a non-empty selection.
         if (!this.Visible)
            return;
			systemSettingsOutput.Cut();

			if (this.textBoxDeviceName.SelectionLength > 0 &&
				this.textBoxDeviceName.Focused)
				this.textBoxDeviceName.Cut();
		}

        /// <summary>
        /// Copies selected text.
        /// </summary>
		[Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
		"It is analgous to the Model from the MVC pattern."),
		ReadOnlyAttribute(true), BrowsableAttribute (false)]
		public override void Copy()
		{
         if (!this.Visible)
				return;
			systemSettingsOutput.Copy();

			if (this.textBoxDeviceName.SelectionLength > 0 &&
				this.textBoxDeviceName.Focused)
				this.textBoxDeviceName.Copy();
		}

        /// <summary>
        /// Pastes from clipboard.
        /// </summary>
		[BrowsableAttribute (false), ReadOnlyAttribute(true),
		Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
		"It is analgous to the Model from the MVC pattern.")]
		public override void Paste()
		{
         if (!this.Visible)
				return;
			systemSettingsOutput.Paste();

			// Unlike Cut and Copy, Paste needs only focus, not a selection.
			if (this.textBoxDeviceName.Focused)
				this.textBoxDeviceName.Paste();
		}

        /// <summary>
        /// Gets the recommended <c>DockStyle</c>.
        /// </summary>
		[Description("This is the dockstyle that the pane was designed to have"), BrowsableAttribute (true), CategoryAttribute ("Layout")]
		public override System.Windows.Forms.DockStyle RecommendedDockStyle
		{
			// None because the pane positions and sizes itself in its Layout handler.
			get { return DockStyle.None; }
		}

        /// <summary>
        /// Gets/sets whether this pane is advanced or not.
        /// </summary>
		public override bool Advanced 
		{
			get { return mAdvanced; }
			set { mAdvanced = value; }
		}

        /// <summary>
        /// Gets the menu item name that shall be displayed within automatically generated menu.
        /// </summary>
		[Category ("Appearance"), Description("This is the name of the pane as it shold appear in the applications menu"), 
			BrowsableAttribute (true) ]
		public override string MenuItemName 
		{
			get { return mMenuItemName; }
		}
		#endregion

        /// <summary>
        /// Gets/Sets the Manager (MVC controller) class for this pane.
        /// </summary>
		[BrowsableAttribute (false), ReadOnlyAttribute(true), 
		Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
		"It is analgous to the Model from the MVC pattern.")]
		public override ManagerBase Manager 
		{
			get { return mManager; }
			// A non-null value replaces the stored manager and runs Init. A null value runs UnInit
			// against the current manager but leaves mManager holding that reference.
			set
			{
				if (value != null)
				{
					mManager = value;
					Init();
				}
				else
				{
					if (mManager != null)
						UnInit();
				}
			}
		}
		
		/// <summary>
		/// Shows each present parameter's group box according to its Show expression and enables it
		/// according to its State expression. The early return covers calls that arrive before any
		/// manager is set.
		/// </summary>
		private void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			if (mManager == null)
				return;

			if (ioModuleParameter != null)
			{
				groupBoxIOModule.Visible = mManager.EvaluateExpression(ioModuleParameter.Show, ioModuleParameter);
				groupBoxIOModule.Enabled = mManager.EvaluateExpression(ioModuleParameter.State, ioModuleParameter);
			}
			if (deviceNameParameter != null)
			{
				groupBoxDeviceName.Visible = mManager.EvaluateExpression(deviceNameParameter.Show, deviceNameParameter);
				groupBoxDeviceName.Enabled = mManager.EvaluateExpression(deviceNameParameter.State, deviceNameParameter);
			}
		}

		private void SystemSettingsPaneForDM100_VisibleChanged(object sender, EventArgs e)
		{
		}


	}
}
