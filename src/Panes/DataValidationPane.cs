/*
 * Shows data validation settings for the Data Matrix, QR, DotCode and 1D symbology groups, with
 * one ValidationSettings control per group. Assigning Manager runs Init, which rebuilds the tab
 * pages from the feature keys and two device parameters. Init then places each settings control
 * either in its tab page or directly in the panel, and binds it to a setup path. Clearing Manager
 * runs UnInit. Cut, Copy and Paste are passed to all four controls. Tab changes go to the manager
 * except while Init rebuilds the tabs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public partial class DataValidationPane : PaneBase
	{
		/// <summary>
		/// Cleared while Init removes and re-adds tab pages, so that selection changes those edits
		/// cause are not forwarded to the manager.
		/// </summary>
		private bool enableTabIndexChanged = true;

		public ValidationSettings ValidationSettingsDataMatrix
		{
			get
			{
				return this.validationSettingsDataMatrix;
			}
		}

		public ValidationSettings ValidationSettingsQRCode
		{
			get
			{
				return this.validationSettingsQRCode;
			}
		}

		public ValidationSettings ValidationSettingsUPC
		{
			get
			{
				return this.validationSettingsUPC;
			}
		}

		public DataValidationPane(IMainGuiManager mainGuiManager)
			: base(mainGuiManager)
		{
			this.InitializeComponent();

			// SetCurrentTabPageByName matches these names, and ResetGui looks up the Data Matrix
			// page by its name.
			this.tabPageDataMatrix.Name = "tabPageDataMatrix";
			this.tabPageQRCode.Name = "tabPageQRCode";
			this.tabPageBarcode.Name = "tabPageBarcode";

			// The visible title comes from the localized pane name, while Name is set from the
			// English resource string.
			this.Text = this.TitleText = UIResources.GetString("DataValidationPaneName");
			this.Name = UIResources.GetString("DataValidationPaneNameEnglish");
		}

		public override void SetLanguage()
		{
			this.Text = this.TitleText = UIResources.GetString("DataValidationPaneName");
			this.Name = UIResources.GetString("DataValidationPaneNameEnglish");

			this.validationSettingsDataMatrix.SetLanguage();
			this.validationSettingsQRCode.SetLanguage();
			this.validationSettingsDotCode.SetLanguage();
			this.validationSettingsUPC.SetLanguage();

			// Tab captions are copied from each control's Text, so they must be read after that
			// control's SetLanguage call above.
			this.tabPageDataMatrix.Text = validationSettingsDataMatrix.Text;
			this.tabPageQRCode.Text = validationSettingsQRCode.Text;
			this.tabPageDotCode.Text = validationSettingsDotCode.Text;
			this.tabPageBarcode.Text = validationSettingsUPC.Text;
		}

		/// <summary>
		/// Null until the Manager setter assigns it; Init, UnInit, Active and tab-change forwarding
		/// all depend on it.
		/// </summary>
		ManagerBase mManager = null;

		/// <summary>
		/// Returns without changing anything if the manager, its setup container or its main setup
		/// is null.
		/// </summary>
		void Init()
		{
			if (mManager == null || mManager.SetupContainer == null || mManager.SetupContainer.MainSetup == null)
			{
				return;
			}

			SetupTree setup = mManager.SetupContainer.MainSetup;
			if (setup == null)
			{
				return;
			}

			// Resets the table view to a single header node.
			this.ClearTableViewNodes();
			this.AddTableViewNode(new TableViewHeaderNode(this, 0));

			// Looked up on every Init. When the result is null, the DotCode tab is left out and
			// its control is hidden. The direct cast throws if the object found is not a
			// BooleanParameter.
			dotCodeEnabledParameter = (BooleanParameter)mManager.CurrentParameter(dotCodeEnabledPathId);


			try
			{
				// Removing every page first lets Init run repeatedly without duplicating pages,
				// and the pages are re-added in a fixed order.
				this.enableTabIndexChanged = false;

				if (this.tabControlDataValidation.Controls.Contains(this.tabPageDataMatrix))
                {
					this.tabControlDataValidation.Controls.Remove(this.tabPageDataMatrix);
                }

				if (this.tabControlDataValidation.Controls.Contains(this.tabPageQRCode))
                {
					this.tabControlDataValidation.Controls.Remove(this.tabPageQRCode);
                }

                if (this.tabControlDataValidation.Controls.Contains(this.tabPageDotCode))
                {
                    this.tabControlDataValidation.Controls.Remove(this.tabPageDotCode);
                }

				if (this.tabControlDataValidation.Controls.Contains(this.tabPageBarcode))
                {
					this.tabControlDataValidation.Controls.Remove(this.tabPageBarcode);
                }

				// A non-null master/slave mode parameter shows both tab groups whatever feature
				// keys are present.
				this.masterSlaveModeParameter = (EnumerationParameter)setup.ContentDataObject(masterSlaveModePathId);


				// Example: a Matrix key, no mode parameter and the DotCode parameter present gives
				// three pages (Data Matrix, QR, DotCode). With only a Barcode key, one page
				// results.
				if(mManager.HasFeatureKeys(FeatureKey.Matrix) || this.masterSlaveModeParameter != null)
                {
					this.tabControlDataValidation.Controls.Add(this.tabPageDataMatrix);
					this.tabControlDataValidation.Controls.Add(this.tabPageQRCode);

                    if (dotCodeEnabledParameter != null)
                    {
                        this.tabControlDataValidation.Controls.Add(this.tabPageDotCode);
                    }

					this.validationSettingsDataMatrix.Visible = true;
					this.validationSettingsQRCode.Visible = true;
                    this.validationSettingsDotCode.Visible = (dotCodeEnabledParameter != null);
				}
                else
				{
					this.validationSettingsDataMatrix.Visible = false;
					this.validationSettingsQRCode.Visible = false;
                    this.validationSettingsDotCode.Visible = false;
				}

				if (mManager.HasFeatureKeys(FeatureKey.Barcode) || this.masterSlaveModeParameter != null)
				{
					this.tabControlDataValidation.Controls.Add(this.tabPageBarcode);
					this.validationSettingsUPC.Visible = true;

				}
				else
				{
					this.validationSettingsUPC.Visible = false;
				}
				

				// With two or more pages the controls live in their tab pages. With one page or
				// none, all four go directly into panelValidationSettings and the tab control is
				// hidden; their Visible flags set above decide which ones show.
				if (this.tabControlDataValidation.Controls.Count > 1)
				{
                    if (this.tabControlDataValidation != this.validationSettingsDataMatrix.Parent)
                    {
                        this.tabPageDataMatrix.Controls.Add(this.validationSettingsDataMatrix);
                    }

                    if (this.tabControlDataValidation != this.validationSettingsQRCode.Parent)
                    {
                        this.tabPageQRCode.Controls.Add(this.validationSettingsQRCode);
                    }

					if (this.tabControlDataValidation != this.validationSettingsDotCode.Parent)
					{
						this.tabPageDotCode.Controls.Add(this.validationSettingsDotCode);
					}

					if (this.tabControlDataValidation != this.validationSettingsUPC.Parent)
                    {
						this.tabPageBarcode.Controls.Add(this.validationSettingsUPC);
                    }

                    this.tabControlDataValidation.Visible = true;
				}
				else
				{
                    if (this.panelValidationSettings != this.validationSettingsDataMatrix.Parent)
					{
						this.panelValidationSettings.Controls.Add(this.validationSettingsDataMatrix);
                    }

                    if (this.panelValidationSettings != this.validationSettingsQRCode.Parent)
                    {
                        this.panelValidationSettings.Controls.Add(this.validationSettingsQRCode);
                    }

					if (this.panelValidationSettings != this.validationSettingsDotCode.Parent)
                    {
						this.panelValidationSettings.Controls.Add(this.validationSettingsDotCode);
                    }

					if (this.panelValidationSettings != this.validationSettingsUPC.Parent)
                    {
						this.panelValidationSettings.Controls.Add(this.validationSettingsUPC);
                    }

					this.tabControlDataValidation.Visible = false;
				}

			}
			finally
			{
				// Restores event forwarding even if the rebuild throws.
				this.enableTabIndexChanged = true;
			}

			// Binding runs for all four controls, including hidden ones, each with its own path
			// prefix, after the layout is settled.
			this.validationSettingsDataMatrix.Init(setup, "/Data Matrix", mManager);
			this.validationSettingsQRCode.Init(setup, "/QR", mManager);
			this.validationSettingsDotCode.Init(setup, "/DotCode", mManager);
            this.validationSettingsUPC.Init(setup, "/1D Barcode", mManager);
		}

		/// <summary>
		/// Unbinds each control with a null setup and the same prefixes used by Init, then runs the
		/// base pane cleanup.
		/// </summary>
		void UnInit()
		{
			this.validationSettingsDataMatrix.UnInit(null, "/Data Matrix", mManager);
			this.validationSettingsQRCode.UnInit(null, "/QR", mManager);
			this.validationSettingsDotCode.UnInit(null, "/DotCode", mManager);
			this.validationSettingsUPC.UnInit(null, "/1D Barcode", mManager);
			this.UnInitPaneBase();
		}

        /// <summary>
        /// Only pages currently in the tab control are searched, by exact and case-sensitive name.
        /// A page removed by Init is therefore not found; the miss is logged and false is returned.
        /// </summary>
        public override bool SetCurrentTabPageByName(string tabPageName)
        {
            foreach (TabPage page in this.tabControlDataValidation.TabPages)
            {
                if (page.Name.Equals(tabPageName))
                {
                    this.tabControlDataValidation.SelectTab(page);
                    return true;
                }
            }
            Debug.print(this, 1, String.Format("*** Error: could not select DataValidation's tab page by name: {0}. No such tab exists.",
                                                           tabPageName));
            return false;
        }

        [Browsable(false)]
		[ReadOnly(true)]
		[Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public override void Cut()
		{
			// Nothing happens while the pane is hidden or while any of its dialogs is visible.
			// Otherwise every settings control receives the command, in UPC, Data Matrix, QR,
			// DotCode order.
			if (!Visible)
			{
				return;
			}

			if (Dialogs != null)
			{
				foreach (PaneDialogBase pb in Dialogs.Values)
				{
					if (pb.Visible)
					{
						return;
					}
				}
			}

			this.validationSettingsUPC.Cut();
			this.validationSettingsDataMatrix.Cut();
			this.validationSettingsQRCode.Cut();
			this.validationSettingsDotCode.Cut();
		}

		[Browsable(false)]
		[ReadOnly(true)]
		[Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public override void Copy()
		{
			// Guarded and fanned out exactly as in Cut.
			if (!Visible)
			{
				return;
			}

			if (Dialogs != null)
			{
				foreach (PaneDialogBase pb in Dialogs.Values)
				{
					if (pb.Visible)
					{
						return;
					}
				}
			}

			this.validationSettingsUPC.Copy();
			this.validationSettingsDataMatrix.Copy();
			this.validationSettingsQRCode.Copy();
			this.validationSettingsDotCode.Copy();
		}

		[Browsable(false)]
		[ReadOnly(true)]
		[Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public override void Paste()
		{
			// Guarded and fanned out exactly as in Cut.
			if (!Visible)
			{
				return;
			}

			if (Dialogs != null)
			{
				foreach (PaneDialogBase pb in Dialogs.Values)
				{
					if (pb.Visible)
					{
						return;
					}
				}
			}

			this.validationSettingsUPC.Paste();
			this.validationSettingsDataMatrix.Paste();
			this.validationSettingsQRCode.Paste();
			this.validationSettingsDotCode.Paste();
		}

		[ReadOnly(true)]
		[Browsable(false)]
		[Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public override ManagerBase Manager
		{
			get
			{
				return mManager;
			}

			// A non-null value always re-runs Init, even when it is the same manager.
			set
			{
				if (value != null)
				{
					this.mManager = value;
					this.Init();
				}
				else
				{
					// UnInit runs only if a manager was set, so assigning null twice does nothing
					// the second time.
					if (mManager != null)
					{
						this.UnInit();
						this.mManager = null;
					}
				}
			}
		}

		[Category("Layout")]
		[Browsable(true)]
		[Description("This is the dockstyle that the pane was designed to have")]
		public override DockStyle RecommendedDockStyle
		{
			get
			{
				return DockStyle.None;
			}
		}

		[Description("True if 1D or 2D feature keys present.")]
		[ReadOnly(true)]
		[Browsable(false)]
		public override bool Active
		{
			// False without a manager. Otherwise true when the Matrix key is present and any 2D
			// control is active, or when the Barcode key is present and the UPC control is active.
			// Example: Barcode key only with UPC inactive gives false. The mode parameter that can
			// force tabs in Init plays no part here.
			get
			{
				if (mManager == null)
				{
					return false;
				}

				bool dm = mManager.HasFeatureKeys(FeatureKey.Matrix);
				bool bc = mManager.HasFeatureKeys(FeatureKey.Barcode);

				if ((dm && (validationSettingsDataMatrix.Active || validationSettingsQRCode.Active || validationSettingsDotCode.Active)) || 
                    (bc && validationSettingsUPC.Active))
				{
					return true;
				}

				return false;
			}

			set
			{
				// Only forwards to the base class; the getter above never reads the base value.
				base.Active = value;
			}
		}

		[Category("Appearance")]
		[Browsable(true)]
		[Description("This is the set of tab pages displayed on this pane")]
		public override TabPage CurrentTabPage
		{
			get
			{
				return this.tabControlDataValidation.SelectedTab;
			}
		}

		/// <summary>
		/// Selects the Data Matrix page. If Init left that page out, the lookup fails and an error
		/// is logged.
		/// </summary>
		public override void ResetGui()
		{
            SetCurrentTabPageByName(this.tabPageDataMatrix.Name);
		}

		private void tabControlDataValidation_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Drops events raised while Init rebuilds the tabs, as well as any raised before a
			// manager is set.
			if(this.enableTabIndexChanged && mManager != null)
			{
				mManager.OnTabIndexChanged(this, e);
			}
		}
	}
}
