/*
 * Shows the general, multicode and training symbology settings in a tab control and holds one
 * settings dialog per symbology. The constructor creates the fifteen dialogs and registers each in
 * three places: its own field, the Dialogs dictionary with DialogNamesOrdered, and the
 * mPaneDialogs array. Assigning Manager drives the rest. A non-null manager with a SetupContainer
 * triggers Init, which rebuilds the table view node, initializes the dialogs and the three
 * settings controls, and shows or hides the multicode and training tabs. A replaced or cleared
 * manager first goes through UnInit. Cut, Copy and Paste go only to the multicode settings
 * control, and only while the pane is visible and no dialog is open.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.Utils;
using BribeRel.SetupTool.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Officially know as 'Code Parameters' pane in the user's guide.
	/// 
	/// The main pane displays the general, multicode and training symbology settings in a TabControl
	/// and owns the symbology-specific dialogs.
	/// 
	/// The multicode and training tabs are only shown if the currently selected device supports them.
	/// </summary>
	public partial class SymbologyPane : PaneBase
	{
		#region Fields
		/// <summary>
		/// Set only through the Manager setter, so it is null until a non-null manager is assigned
		/// and again after null is assigned; Init and UnInit both pass it to the settings controls.
		/// </summary>
		private ManagerBase mManager;
		#endregion

		#region Constructors

		/// <summary>
		/// Standard constructor.
		/// </summary>
		public SymbologyPane( Cognex.GalnoRia.DataMan.UIBase.IMainGuiManager mainGuiManager )
            : base( mainGuiManager )
        {
			// Creates the tab control, the three pages and the settings controls that every other
			// member of this class uses, so this call has to come first.
			InitializeComponent();

            // @ Localization-resource
            this.Text = TitleText = UIResources.GetString( "SymbologyPaneName" );
            // @ Localization-resource
            this.Name = UIResources.GetString( "SymbologyPaneNameEnglish" );

            // Dialogs is keyed by each dialog's Text as it is at construction, and Dictionary.Add
            // throws if two dialogs share a Text. DialogNamesOrdered keeps the insertion order,
            // because the dictionary does not promise an enumeration order.
            Dialogs = new Dictionary<string, PaneDialogBase>();
			DialogNamesOrdered = new List<string>();

            // A new symbology dialog needs a field, an entry in Dialogs and DialogNamesOrdered,
            // and a place in the mPaneDialogs array at the end of the constructor.
            dialogDM = new DataMatrixDialog();
            Dialogs.Add( dialogDM.Text, dialogDM );
            DialogNamesOrdered.Add( dialogDM.Text );

            dialogQR = new QRDialog();
            Dialogs.Add( dialogQR.Text, dialogQR );
            DialogNamesOrdered.Add( dialogQR.Text );

            dialogDotCode = new DotCodeDialog();
            Dialogs.Add( dialogDotCode.Text, dialogDotCode );
            DialogNamesOrdered.Add( dialogDotCode.Text );

            // @ Localization-resource
            dialog1D = new SymbologySettingsDialog1D();
            Dialogs.Add( dialog1D.Text, dialog1D );
            DialogNamesOrdered.Add( dialog1D.Text );

            dialog128 = new Code128Dialog();
            Dialogs.Add( dialog128.Text, dialog128 );
            DialogNamesOrdered.Add( dialog128.Text );

            dialogUpc = new UPCDialog();
            Dialogs.Add( dialogUpc.Text, dialogUpc );
            DialogNamesOrdered.Add( dialogUpc.Text );

            dialog39 = new Code39Dialog();
            Dialogs.Add( dialog39.Text, dialog39 );
            DialogNamesOrdered.Add( dialog39.Text );

            dialog93 = new Code93Dialog();
            Dialogs.Add( dialog93.Text, dialog93 );
            DialogNamesOrdered.Add( dialog93.Text );

            dialog2of5 = new Interleaved2of5Dialog();
            Dialogs.Add( dialog2of5.Text, dialog2of5 );
            DialogNamesOrdered.Add( dialog2of5.Text );

            dialogCodabar = new CodabarDialog();
            Dialogs.Add( dialogCodabar.Text, dialogCodabar );
            DialogNamesOrdered.Add( dialogCodabar.Text );

            dialogMSI = new MsiDialog();
            Dialogs.Add( dialogMSI.Text, dialogMSI );
            DialogNamesOrdered.Add( dialogMSI.Text );

            dialogDataBar = new DataBarDialog();
            Dialogs.Add( dialogDataBar.Text, dialogDataBar );
            DialogNamesOrdered.Add( dialogDataBar.Text );

            dialogEanUcc = new EANUCCDialog();
            Dialogs.Add( dialogEanUcc.Text, dialogEanUcc );
            DialogNamesOrdered.Add( dialogEanUcc.Text );

            dialogPostal = new PostalDialog();
            Dialogs.Add( dialogPostal.Text, dialogPostal );
            DialogNamesOrdered.Add( dialogPostal.Text );

            dialogPharmacode = new PharmacodeDialog();
            Dialogs.Add( dialogPharmacode.Text, dialogPharmacode );
            DialogNamesOrdered.Add( dialogPharmacode.Text );

            // Same fifteen dialogs in the same order as DialogNamesOrdered; this array, not the
            // dictionary, is what Init and SetLanguage pass to InitDialogs.
            mPaneDialogs = new PaneDialogBase[] { dialogDM, dialogQR, dialogDotCode,
                dialog1D, dialog128, dialogUpc, dialog39, dialog93, dialog2of5,
                dialogCodabar, dialogMSI, dialogDataBar, dialogEanUcc, dialogPostal, dialogPharmacode };
		}

		#endregion

		/// <summary>
		/// Set Header text and the dialogs
		/// </summary>
        public override void SetLanguage()
        {
            // @ Localization-resource
            this.Text = TitleText = UIResources.GetString( "SymbologyPaneName" );
            // Same call as in Init except that the last argument is true; mManager is passed as it
            // stands, so it is null if no manager has been assigned yet.
            InitDialogs(mPaneDialogs, mManager, true);

            // Each settings control refreshes its own language first, because the tab captions
            // below are copied from their Text. Reversing the order would leave the tab headers in
            // the old language.
            symbologyGeneralSettings.SetLanguage();

            symbologyMulticodeSettings.SetLanguage();

            symbologyTrainingSettings.SetLanguage();

            tabPageGeneral.Text = symbologyGeneralSettings.Text;
            tabPageMulticode.Text = symbologyMulticodeSettings.Text;
            tabPageTraining.Text = symbologyTrainingSettings.Text;
        }

        /// <summary>
        /// The Contains checks make this idempotent: showing a page that is already present, or
        /// hiding one that is absent, changes nothing. Controls.Add appends, so a page that is
        /// shown again goes to the end of the tab strip.
        /// </summary>
        private static void ShowHideTabPane( TabControl tabControl, TabPage tabPage, bool showPane )
        {
            if( showPane )
            {
                if( !tabControl.Controls.Contains( tabPage ) )
                    tabControl.Controls.Add( tabPage );
            }
            else
            {
                if( tabControl.Controls.Contains( tabPage ) )
                    tabControl.Controls.Remove( tabPage );
            }
        }

		#region Manager's event handlers
		///<summary>
		/// Initializes all the widgets in this pane
		///</summary>
		private void Init( )
		{
			// Clears the nodes before adding the single header node, so a second Init after a
			// manager change does not stack a duplicate header.
			ClearTableViewNodes();
			AddTableViewNode( new TableViewHeaderNode( this, 0 ) );

			// Dialogs are initialized before the settings controls, with false as the last
			// argument, whereas SetLanguage passes true.
			InitDialogs(mPaneDialogs, mManager, false);

            symbologyGeneralSettings.Init( mManager );
			symbologyMulticodeSettings.Init( mManager );
			symbologyTrainingSettings.Init( mManager );

            // The multicode tab is shown if AllPanes is set or the device reports MULTICODE. The
            // training tab reuses the same flag. For example, with AllPanes false and no MULTICODE
            // support, both pages are removed and only General remains.
            bool showMulticodeTab = _MainGuiManager.AllPanes ||
                mManager.DeviceDetails.Supports( ApplicationFeature.MULTICODE );
            bool showTrainingTab = showMulticodeTab;
            // Both pages share one flag and are handled multicode first, then training. They are
            // therefore always present or absent together, and re-adding them restores the order
            // General, Multicode, Training.
            ShowHideTabPane( tabControlSymbologySettings, tabPageMulticode, showMulticodeTab );
			ShowHideTabPane( tabControlSymbologySettings, tabPageTraining, showTrainingTab );
		}

		///<summary>
		/// Un-initializes the widgets in this panel, removing eventual event handler hooks 
		///</summary>
		private void UnInit( )
		{
			// Mirrors Init and passes the same manager the controls were initialized with. The
			// setter therefore calls this before overwriting mManager.
			symbologyGeneralSettings.UnInit( mManager );
			symbologyMulticodeSettings.UnInit( mManager );
			symbologyTrainingSettings.UnInit( mManager );

			UnInitPaneBase( );
		}

		#endregion

		#region Public members

		/// <summary>
		/// The object providing all the background funtionality
		/// </summary>
		[ReadOnly( true )]
		[Description( "This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern." )]
		[Browsable( false )]
		public override ManagerBase Manager
		{
			get
			{
				return mManager;
			}
			set
			{
				// Assigning a new non-null manager UnInits the old one first; Init runs only when
				// the new manager already has a SetupContainer.
				if( value != null )
				{
					// UnInit has to run while mManager still holds the old manager, since it
					// passes mManager to the settings controls.
					if( mManager != null )
						UnInit();
					mManager = value;
					// Without a SetupContainer, the new manager is stored but Init is skipped; the
					// next assignment will still call UnInit on it. Assigning null while mManager
					// is already null does nothing.
					if( mManager.SetupContainer != null )
					{
						Init();
					}
				}
				else if( mManager != null )
				{
					UnInit();
					mManager = null;
				}
			}
		}

		/// <summary>
		/// The dock style in which this panel looks best
		/// </summary>
		[Category( "Layout" )]
		[Description( "This is the dockstyle that the pane was designed to have" )]
		[Browsable( true )]
		public override DockStyle RecommendedDockStyle
		{
			get
			{
				return DockStyle.None;
			}
		}

		/// <summary>
		/// The current tab page
		/// </summary>
		[Category( "Appearance" )]
		[Description( "This is the set of tab pages displayed on this pane" )]
		[Browsable( true )]
		public override TabPage CurrentTabPage
		{
			get
			{
				// Is null when the tab control has no pages. General is never removed by
				// ShowHideTabPane, so at least that page remains.
				return tabControlSymbologySettings.SelectedTab;
			}
		}

		/// <summary>
		/// Selects the requested tab page.
		/// </summary>
		/// <param name="tabPageName"></param>
		/// <returns></returns>
		public override bool SetCurrentTabPageByName( string tabPageName )
		{
			// Compares against the control Name (for example "tabPageTraining"), not the localized
			// caption, using a case-sensitive ordinal match. Only pages currently in the control
			// are searched, so a hidden multicode page gives false plus the log line.
			foreach( TabPage tabPage in tabControlSymbologySettings.TabPages )
			{
				if( tabPage.Name.Equals( tabPageName ) )
				{
					tabControlSymbologySettings.SelectTab( tabPage );
					return true;
				}
			}
			Debug.print( this, 1, String.Format("*** Error: could not select SymbologyPane's tab page by name: {0}. No such tab exists.", tabPageName) );
			return false;
		}

		// Editing Menu
		/// <summary>
		/// Cut
		/// </summary>
		[ReadOnly( true )]
		[Description( "This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern." )]
		[Browsable( false )]
		public override void Cut()
		{
			// Shared guard for Cut, Copy and Paste: nothing happens while the pane is hidden or
			// any symbology dialog is visible, so the edit command never reaches the multicode
			// settings while a dialog is on screen.
			if( !this.Visible )
				return;

			if( Dialogs != null )
				foreach( PaneDialogBase paneDialog in Dialogs.Values )
					if( paneDialog.Visible )
						return;

			// Let symbologyMulticodeSettings handle everything multicode
			symbologyMulticodeSettings.Cut();
		}

		/// <summary>
		/// Copy
		/// </summary>
		[ReadOnly( true )]
		[Description( "This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern." )]
		[Browsable( false )]
		public override void Copy()
		{
			// Same hidden-pane and open-dialog guard as Cut.
			if( !this.Visible )
				return;

			if( Dialogs != null )
				foreach( PaneDialogBase paneDialog in Dialogs.Values )
					if( paneDialog.Visible )
						return;

			// Let symbologyMulticodeSettings handle everything multicode
			symbologyMulticodeSettings.Copy();
		}

		/// <summary>
		/// Paste
		/// </summary>
		[ReadOnly( true )]
		[Description( "This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern." )]
		[Browsable( false )]
		public override void Paste()
		{
			// Same hidden-pane and open-dialog guard as Cut.
			if( !this.Visible )
				return;

			if( Dialogs != null )
				foreach( PaneDialogBase paneDialog in Dialogs.Values )
					if( paneDialog.Visible )
						return;

			// Let symbologyMulticodeSettings handle everything multicode
			symbologyMulticodeSettings.Paste();
		}
		#endregion

		#region Control event handlers
		/// <summary>
		/// Passes this pane as the sender, not the tab control, along with the original event args.
		/// </summary>
		private void tabControlSymbologySettings_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			// A tab change while no manager is assigned is not forwarded.
			if( mManager != null )
				mManager.OnTabIndexChanged( this, e );
		}

		/// <summary>
		/// KeyData carries the modifier bits, so Ctrl+D pressed while the tab strip has focus still
		/// reaches ProcessKeyDown with Control set.
		/// </summary>
		private void tabControlSymbologySettings_PreviewKeyDown( object sender, PreviewKeyDownEventArgs e )
		{ ProcessKeyDown( new KeyEventArgs( e.KeyData ) ); }

		#endregion

		#region Underlying controls and dialogs

		#region Lists of dialogs, control groups, in-edit dialogs
		private DataMatrixDialog dialogDM;
		private QRDialog dialogQR;
		private DotCodeDialog dialogDotCode;
		private SymbologySettingsDialog1D dialog1D;
		private Code128Dialog dialog128;
		private Code39Dialog dialog39;
		private Code93Dialog dialog93;
		private UPCDialog dialogUpc;
		private Interleaved2of5Dialog dialog2of5;
		private CodabarDialog dialogCodabar;
		private MsiDialog dialogMSI;
		private DataBarDialog dialogDataBar;
		private EANUCCDialog dialogEanUcc;
		private PostalDialog dialogPostal;
		private PharmacodeDialog dialogPharmacode;
		/// <summary>
		/// Holds the same dialog instances as the typed fields above, in registration order.
		/// </summary>
		private PaneDialogBase[] mPaneDialogs;
		#endregion

		#region Process key stroke
		// Called by process key strokes
		public override void ProcessKeyDown(System.Windows.Forms.KeyEventArgs e)
		{ 
			// KeyCode excludes modifiers, so Ctrl+Shift+D also matches. On the multicode or
			// training tab the keystroke is ignored.
			if( e.Control  
				&& e.KeyCode == Keys.D )
			{
				if( tabControlSymbologySettings.SelectedTab == tabPageGeneral )
				{
					symbologyGeneralSettings.DisableAllSymbologies();
				}
			}
		}
		#endregion

		// Collection of parameters for PaneBase.Copy() and PaneBase.Paste()
		public override ArrayList ContentParameters
		{
			get
			{
				// A fresh list on every get, so callers can change it without touching
				// mContentParameters. The pane's own parameters come first, then the general,
				// multicode and training ones. All three controls contribute even when their tab
				// is hidden.
				ArrayList retParams = new ArrayList();
				retParams.AddRange( mContentParameters );
				retParams.AddRange( symbologyGeneralSettings.ContentParameters );
				retParams.AddRange( symbologyMulticodeSettings.ContentParameters );
				retParams.AddRange( symbologyTrainingSettings.ContentParameters );
				return retParams;
			}
		}

		#endregion
	}
}
