/*
 * Binds two yes/no device parameters to two checkboxes. Each parameter is looked up by path
 * through the manager. Setting Manager runs Init, which fetches both parameters, hides the
 * checkbox of any that is missing, registers the ones found as content parameters and table-view
 * nodes, copies their values into the boxes and subscribes to their changes. UnInit undoes all of
 * this. Device-side changes come back through the ValueChanged handlers. Clicks go out through
 * HandleCheckboxBoundToParam. Any dependent-parameter change refreshes both boxes through
 * PaneBase.Update.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Pane for the test mode of the device: switches test mode on and off (the same parameter the
	/// toolbar button and the status bar show) and whether all inputs stay enabled during it.
	/// </summary>
	public class TestModePane : PaneBase
	{
		#region Fields

		/// <summary>
		/// Manager the pane is bound to; null before the first binding and after unbinding. Its
		/// setter is the only place Init and UnInit run.
		/// </summary>
		private ManagerBase mManager = null;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.GroupBox groupBoxTestMode;
		private System.Windows.Forms.CheckBox checkBoxTestModeActive;
		private System.Windows.Forms.CheckBox checkBoxEnableAllInputs;

		/// <summary>
		/// Set by Init from the current manager and cleared by UnInit. It is null when the device
		/// has no boolean at the path, and that also makes Active read false.
		/// </summary>
		private BooleanParameter testModeActiveParameter;
		private BooleanParameter enableInputsParameter;

		/// <summary>
		/// Paths passed to ManagerBase.CurrentParameter. A parameter at the path that is not a
		/// BooleanParameter fails the as cast and is treated as absent.
		/// </summary>
		private string testModeActivePathId = "/Communication/Test mode/Active";
		private string enableInputsPathId = "/Communication/Test mode/Enable All Inputs";

		#endregion

		public TestModePane(IMainGuiManager mainGuiManager)
			: base(mainGuiManager)
		{
			InitializeComponent();
			this.Text = TitleText = UIResources.GetString("TestModePaneName");
			// Name stays English in every UI language.
			this.Name = UIResources.GetString("TestModePaneNameEnglish");
		}

		public override void SetLanguage()
		{
			this.Text = TitleText = UIResources.GetString("TestModePaneName");
			groupBoxTestMode.Text = UIResources.GetString("TestMode");
			checkBoxTestModeActive.Text = UIResources.GetString("TestMode");
			checkBoxEnableAllInputs.Text = UIResources.GetString("cbTestModeEnableAllInputs");
		}

		/// <summary>
		/// True when the device has the test-mode parameter; the main window shows its test-mode
		/// button only then.
		/// </summary>
		public override bool Active
		{
			// Depends only on what the last Init found, so it reads false before any manager is
			// set and after UnInit.
			get { return testModeActiveParameter != null; }
			set { mActive = value; }
		}

		/// <summary>
		/// This is the dockstyle that the pane was designed to have
		/// </summary>
		[Description("This is the dockstyle that the pane was designed to have")]
		[Browsable(true)]
		[Category("Layout")]
		public override DockStyle RecommendedDockStyle
		{
			get { return DockStyle.Fill; }
		}

		/// <summary>
		/// This object manages the contents on this PaneBase
		/// </summary>
		[Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		[ReadOnly(true)]
		[Browsable(false)]
		public override ManagerBase Manager
		{
			get { return mManager; }
			set
			{
				// A non-null manager rebuilds the pane; null tears it down once.
				if (value != null)
				{
					if (mManager != null)
					{
						// Detaching first removes the handlers from the old manager's parameters,
						// so they stop writing into the checkboxes after the switch.
						UnInit();
					}
					mManager = value;
					// Init reads mManager, so the field has to be assigned before this call.
					Init();
					return;
				}
				if (mManager != null)
				{
					UnInit();
					mManager = null;
				}
			}
		}

		#region Init / UnInit

		private void Init()
		{
			// Emptying both lists first lets Init run again for a new manager without leaving
			// duplicate entries.
			mContentParameters.Clear();
			ClearTableViewNodes();
			AddTableViewNode(new TableViewHeaderNode(this, 0));

			testModeActiveParameter = mManager.CurrentParameter(testModeActivePathId) as BooleanParameter;
			checkBoxTestModeActive.Visible = testModeActiveParameter != null;
			if (testModeActiveParameter != null)
			{
				mContentParameters.Add(testModeActiveParameter);
				AddTableViewNode(new TableViewBooleanNode(checkBoxTestModeActive, testModeActiveParameter));
				// If this changes the box state, CheckedChanged fires and passes the same value to
				// HandleCheckboxBoundToParam, because the field above is already set.
				checkBoxTestModeActive.Checked = testModeActiveParameter.Value;
				// Subscribing after the first copy means later device changes reach the box
				// through testModeActiveParameter_ValueChanged.
				testModeActiveParameter.ValueChanged += new ParameterValueChangedHandler(testModeActiveParameter_ValueChanged);
			}

			enableInputsParameter = mManager.CurrentParameter(enableInputsPathId) as BooleanParameter;
			checkBoxEnableAllInputs.Visible = enableInputsParameter != null;
			if (enableInputsParameter != null)
			{
				mContentParameters.Add(enableInputsParameter);
				AddTableViewNode(new TableViewBooleanNode(checkBoxEnableAllInputs, enableInputsParameter));
				checkBoxEnableAllInputs.Checked = enableInputsParameter.Value;
				enableInputsParameter.ValueChanged += new ParameterValueChangedHandler(enableInputsParameter_ValueChanged);
			}

			// The group hides only when neither parameter exists, for example on a device that
			// lacks both paths.
			groupBoxTestMode.Visible = testModeActiveParameter != null || enableInputsParameter != null;
			SubscribeDependentParams();
		}

		private void UnInit()
		{
			if (testModeActiveParameter != null)
			{
				// A fresh delegate instance still removes the handler, because delegates compare
				// equal when their target and method match.
				testModeActiveParameter.ValueChanged -= new ParameterValueChangedHandler(testModeActiveParameter_ValueChanged);
			}
			if (enableInputsParameter != null)
			{
				enableInputsParameter.ValueChanged -= new ParameterValueChangedHandler(enableInputsParameter_ValueChanged);
			}
			UnSubscribeDependentParams();
			ClearTableViewNodes();
			UnInitPaneBase();
			// With the fields null, the CheckedChanged handlers skip writing until the next Init.
			testModeActiveParameter = null;
			enableInputsParameter = null;
		}

		#endregion

		#region Event handlers

		private void testModeActiveParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// Setting Checked raises CheckedChanged only when the state differs, which sends the
			// value back through HandleCheckboxBoundToParam.
			checkBoxTestModeActive.Checked = testModeActiveParameter.Value;
		}

		private void enableInputsParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			checkBoxEnableAllInputs.Checked = enableInputsParameter.Value;
		}

		private void checkBoxTestModeActive_CheckedChanged(object sender, EventArgs e)
		{
			// The guard keeps clicks made before Init or after UnInit from passing a null
			// parameter on.
			if (testModeActiveParameter != null)
			{
				HandleCheckboxBoundToParam(checkBoxTestModeActive, testModeActiveParameter);
			}
		}

		private void checkBoxEnableAllInputs_CheckedChanged(object sender, EventArgs e)
		{
			if (enableInputsParameter != null)
			{
				HandleCheckboxBoundToParam(checkBoxEnableAllInputs, enableInputsParameter);
			}
		}

		protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
			// mManager is null before the first Init and after teardown; no refresh happens then.
			if (mManager == null)
				return;
			// Both controls are refreshed on any dependent change, whichever parameter raised it.
			PaneBase.Update(mManager, testModeActiveParameter, checkBoxTestModeActive);
			PaneBase.Update(mManager, enableInputsParameter, checkBoxEnableAllInputs);
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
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
			this.panelBack = new System.Windows.Forms.Panel();
			this.groupBoxTestMode = new System.Windows.Forms.GroupBox();
			this.checkBoxTestModeActive = new System.Windows.Forms.CheckBox();
			this.checkBoxEnableAllInputs = new System.Windows.Forms.CheckBox();
			this.panelBack.SuspendLayout();
			this.groupBoxTestMode.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.groupBoxTestMode);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 32);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(464, 120);
			this.panelBack.TabIndex = 1;
			// 
			// groupBoxTestMode
			// 
			this.groupBoxTestMode.Controls.Add(this.checkBoxTestModeActive);
			this.groupBoxTestMode.Controls.Add(this.checkBoxEnableAllInputs);
			this.groupBoxTestMode.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxTestMode.Location = new System.Drawing.Point(0, 0);
			this.groupBoxTestMode.Name = "groupBoxTestMode";
			this.groupBoxTestMode.Size = new System.Drawing.Size(464, 80);
			this.groupBoxTestMode.TabIndex = 0;
			this.groupBoxTestMode.TabStop = false;
			this.groupBoxTestMode.Text = "Test mode";
			// 
			// checkBoxTestModeActive
			// 
			this.checkBoxTestModeActive.AutoSize = true;
			this.checkBoxTestModeActive.Location = new System.Drawing.Point(16, 24);
			this.checkBoxTestModeActive.Name = "checkBoxTestModeActive";
			this.checkBoxTestModeActive.Size = new System.Drawing.Size(120, 17);
			this.checkBoxTestModeActive.TabIndex = 0;
			this.checkBoxTestModeActive.Text = "Test mode";
			this.checkBoxTestModeActive.CheckedChanged += new System.EventHandler(this.checkBoxTestModeActive_CheckedChanged);
			// 
			// checkBoxEnableAllInputs
			// 
			this.checkBoxEnableAllInputs.AutoSize = true;
			this.checkBoxEnableAllInputs.Location = new System.Drawing.Point(16, 50);
			this.checkBoxEnableAllInputs.Name = "checkBoxEnableAllInputs";
			this.checkBoxEnableAllInputs.Size = new System.Drawing.Size(120, 17);
			this.checkBoxEnableAllInputs.TabIndex = 1;
			this.checkBoxEnableAllInputs.Text = "Enable all inputs";
			this.checkBoxEnableAllInputs.CheckedChanged += new System.EventHandler(this.checkBoxEnableAllInputs_CheckedChanged);
			// 
			// TestModePane
			// 
			this.Controls.Add(this.panelBack);
			this.Name = "TestModePane";
			this.Size = new System.Drawing.Size(464, 152);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.groupBoxTestMode.ResumeLayout(false);
			this.groupBoxTestMode.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
