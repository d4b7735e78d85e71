using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	//<summary>
	//This pane allows the user to access the image acquistion panel of the Setup Tool.
	//</summary>
	public class CameraControlDialog : PaneDialogBase
	{
		private System.ComponentModel.Container components;
		private System.Windows.Forms.TabControl tabControlCameraControl;
		private System.Windows.Forms.TabPage tabPageMainSetup;
		private System.Windows.Forms.TabPage tabPageSetup1;
		private System.Windows.Forms.TabPage tabPageSetup2;
		private System.Windows.Forms.TabPage tabPageSetup3;
		private CameraControlContainer cameraControlContainerMainSetup;
		private CameraControlContainer cameraControlContainerSetup1;
		private CameraControlContainer cameraControlContainerSetup2;
		private CameraControlContainer cameraControlContainerSetup3;
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.TabPage[] tabpagesList = new TabPage[4];
		private System.Collections.Hashtable setupToTabPage = new System.Collections.Hashtable(); //Contains the setup as a key and the TabPage as the value.
		private System.Windows.Forms.ImageList imageListEnabled;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.ToolTip toolTip1;
		private ManagerBase mManager;

		public CameraControlDialog()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Array index equals display position; Init and SetEnabled depend on this order.
			tabpagesList[0] = tabPageMainSetup;//NOTE: the tabpages have the correct tab order (at top of creation of dialog)
			tabpagesList[1] = tabPageSetup1;
			tabpagesList[2] = tabPageSetup2;
			tabpagesList[3] = tabPageSetup3;

			String name = UIResources.GetString("CameraControlDialogName");
			Text = TitleText = name;
			Name = UIResources.GetString("CameraControlDialogNameEnglish");
			tabControlCameraControl.SelectedIndexChanged += new EventHandler(tabControlCameraControl_SelectedIndexChanged);
			this.tabControlCameraControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.tabControlCameraControl.ShowToolTips = true;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CameraControlDialog));
			this.tabControlCameraControl = new System.Windows.Forms.TabControl();
			this.tabPageMainSetup = new System.Windows.Forms.TabPage();
			this.cameraControlContainerMainSetup = new CameraControlContainer();
			this.tabPageSetup1 = new System.Windows.Forms.TabPage();
			this.cameraControlContainerSetup1 = new CameraControlContainer();
			this.tabPageSetup2 = new System.Windows.Forms.TabPage();
			this.cameraControlContainerSetup2 = new CameraControlContainer();
			this.tabPageSetup3 = new System.Windows.Forms.TabPage();
			this.cameraControlContainerSetup3 = new CameraControlContainer();
			this.imageListEnabled = new System.Windows.Forms.ImageList(this.components);
			this.panelBack = new System.Windows.Forms.Panel();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.tabControlCameraControl.SuspendLayout();
			this.tabPageMainSetup.SuspendLayout();
			this.tabPageSetup1.SuspendLayout();
			this.tabPageSetup2.SuspendLayout();
			this.tabPageSetup3.SuspendLayout();
			this.panelBack.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControlCameraControl
			// 
			this.tabControlCameraControl.Controls.Add(this.tabPageMainSetup);
			this.tabControlCameraControl.Controls.Add(this.tabPageSetup1);
			this.tabControlCameraControl.Controls.Add(this.tabPageSetup2);
			this.tabControlCameraControl.Controls.Add(this.tabPageSetup3);
			this.tabControlCameraControl.ImageList = this.imageListEnabled;
			this.tabControlCameraControl.ItemSize = new System.Drawing.Size(115, 19);
			this.tabControlCameraControl.Location = new System.Drawing.Point(0, 16);
			this.tabControlCameraControl.Name = "tabControlCameraControl";
			this.tabControlCameraControl.SelectedIndex = 0;
			this.tabControlCameraControl.Size = new System.Drawing.Size(461, 398);
			this.tabControlCameraControl.TabIndex = 0;
			// 
			// tabPageMainSetup
			// 
			this.tabPageMainSetup.Controls.Add(this.cameraControlContainerMainSetup);
			this.tabPageMainSetup.Location = new System.Drawing.Point(4, 23);
			this.tabPageMainSetup.Name = "tabPageMainSetup";
			this.tabPageMainSetup.Size = new System.Drawing.Size(453, 290);
			this.tabPageMainSetup.TabIndex = 0;
			// 
			// cameraControlContainerMainSetup
			// 
			this.cameraControlContainerMainSetup.Location = new System.Drawing.Point(-8, 0);
			this.cameraControlContainerMainSetup.Name = "cameraControlContainerMainSetup";
			this.cameraControlContainerMainSetup.Size = new System.Drawing.Size(444, 360);
			this.cameraControlContainerMainSetup.TabIndex = 0;
			// 
			// tabPageSetup1
			// 
			this.tabPageSetup1.Controls.Add(this.cameraControlContainerSetup1);
			this.tabPageSetup1.Location = new System.Drawing.Point(4, 23);
			this.tabPageSetup1.Name = "tabPageSetup1";
			this.tabPageSetup1.Size = new System.Drawing.Size(453, 290);
			this.tabPageSetup1.TabIndex = 1;
			// 
			// cameraControlContainerSetup1
			// 
			this.cameraControlContainerSetup1.Location = new System.Drawing.Point(-8, 0);
			this.cameraControlContainerSetup1.Name = "cameraControlContainerSetup1";
			this.cameraControlContainerSetup1.Size = new System.Drawing.Size(458, 360);
			this.cameraControlContainerSetup1.TabIndex = 0;
			// 
			// tabPageSetup2
			// 
			this.tabPageSetup2.Controls.Add(this.cameraControlContainerSetup2);
			this.tabPageSetup2.Location = new System.Drawing.Point(4, 23);
			this.tabPageSetup2.Name = "tabPageSetup2";
			this.tabPageSetup2.Size = new System.Drawing.Size(453, 290);
			this.tabPageSetup2.TabIndex = 2;
			// 
			// cameraControlContainerSetup2
			// 
			this.cameraControlContainerSetup2.Location = new System.Drawing.Point(-8, 0);
			this.cameraControlContainerSetup2.Name = "cameraControlContainerSetup2";
			this.cameraControlContainerSetup2.Size = new System.Drawing.Size(458, 360);
			this.cameraControlContainerSetup2.TabIndex = 0;
			// 
			// tabPageSetup3
			// 
			this.tabPageSetup3.Controls.Add(this.cameraControlContainerSetup3);
			this.tabPageSetup3.Location = new System.Drawing.Point(4, 23);
			this.tabPageSetup3.Name = "tabPageSetup3";
			this.tabPageSetup3.Size = new System.Drawing.Size(453, 290);
			this.tabPageSetup3.TabIndex = 3;
			// 
			// cameraControlContainerSetup3
			// 
			this.cameraControlContainerSetup3.Location = new System.Drawing.Point(-8, 0);
			this.cameraControlContainerSetup3.Name = "cameraControlContainerSetup3";
			this.cameraControlContainerSetup3.Size = new System.Drawing.Size(458, 360);
			this.cameraControlContainerSetup3.TabIndex = 0;
			// 
			// imageListEnabled
			// 
			this.imageListEnabled.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListEnabled.ImageStream")));
			this.imageListEnabled.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListEnabled.Images.SetKeyName(0, "Tab Check.png");
			this.imageListEnabled.Images.SetKeyName(1, "Tab X.png");
			// 
			// panelBack
			// 
			this.panelBack.Controls.Add(this.tabControlCameraControl);
			this.helpProvider1.SetHelpString(this.panelBack, "This is just a dummy text");
			this.panelBack.Location = new System.Drawing.Point(0, 16);
			this.panelBack.Name = "panelBack";
			this.helpProvider1.SetShowHelp(this.panelBack, true);
			this.panelBack.Size = new System.Drawing.Size(464, 417);
			this.panelBack.TabIndex = 1;
			// 
			// CameraControlDialog
			// 
			this.Controls.Add(this.panelBack);
			this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
			this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
			this.Name = "CameraControlDialog";
			this.Size = new System.Drawing.Size(464, 439);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.CameraControlDialog_Layout);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.tabControlCameraControl.ResumeLayout(false);
			this.tabPageMainSetup.ResumeLayout(false);
			this.tabPageSetup1.ResumeLayout(false);
			this.tabPageSetup2.ResumeLayout(false);
			this.tabPageSetup3.ResumeLayout(false);
			this.panelBack.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		//<summary>Implements IPane.SetLanguage()</summary>
		public override void SetLanguage()
		{
			Text =	TitleText = UIResources.GetString("CameraControlDialogName");
			cameraControlContainerMainSetup.SetLanguage();
			cameraControlContainerSetup1.SetLanguage();
			cameraControlContainerSetup2.SetLanguage();
			cameraControlContainerSetup3.SetLanguage();

            //render new names for all the setups that have names, so that the
            //*previously rendered*, but untranslated names are now translated
			//fixes bug# 16415
			if(Manager != null && Manager.SetupContainer != null)
			{
			    // Firing the name handler for every public setup re-renders tab titles that were
			    // already built in the previous language.
			    foreach(SetupTree setup in Manager.SetupContainer.AllPublicSetups)
			        if(setup != null) Setup_NameChanged(setup, EventArgs.Empty); //only important if it has translated name
			}
		}

		/// <summary>
		/// DockStyle.None keeps the pane at the fixed size set by the layout handler.
		/// </summary>
		[Category("Layout"), 
		Browsable(true), 
		Description("This is the dockstyle that the dialog was designed to have")]
		public override DockStyle RecommendedDockStyle
		{
			get { return DockStyle.None; }
		}

		[Browsable(true), 
		Category("Appearance"), 
		Description("This is the set of tab pages displayed on this pane")]
		public override System.Windows.Forms.TabPage CurrentTabPage
		{
			get
			{
				return this.tabControlCameraControl.SelectedTab;
			}
		}
		
		//abstract class to inherit this pane should implement this method. Should search for the appropriate parameter and
		//execute any actions that need to take place if the value has changed.
		protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
		{
		}

		//<summary>
		//Initializes the containers controls with the right setups and parameters (and the right tab page names)
		//</summary>
		public void Init()
		{
			//clear cache
			setupToTabPage.Clear();
			
			//list of containers must match the list of tabs in the GUI
			CameraControlContainer[] containers = new CameraControlContainer[]{cameraControlContainerMainSetup,
								cameraControlContainerSetup1,
								cameraControlContainerSetup2,
								cameraControlContainerSetup3};
			
			//get all the setups to display in the directory
			System.Collections.Generic.List<SetupTree> setups = new System.Collections.Generic.List<SetupTree>();
			setups.Add(Manager.SetupContainer.MainSetup);
			setups.AddRange(Manager.SetupContainer.AdditionalSetups.ToArray());

			//clear the table view
			mContentParameters.Clear();			
			ClearTableViewNodes();
			// The table view is rebuilt from scratch on each Init, so the parameters of earlier
			// setups do not pile up.
			AddTableViewNode( new TableViewHeaderNode( this, 1 ) );
			// All tabs are removed first, so with fewer than four setups the unused tabs stay
			// hidden instead of showing stale containers.
			this.tabControlCameraControl.Controls.Clear();
						
			//initialize 4 cameraControlContainer control that represents 1 AI
			for(int i = 0; i < setups.Count && i < 4; i++)
			{
				// Tabs are re-added in array order after the clear above, so tab position i always
				// shows setups[i]; at most four setups get a tab, and any extra setups get none.
				TabPage tabPage = tabpagesList[i];							//1)tab page: first get the tabpage that is correct
				this.tabControlCameraControl.Controls.Add(this.tabpagesList[i]);

				CameraControlContainer curContainer = containers[i];		//2)container: then get the container that is correct
				SetupTree setup = null;
				if(i < setups.Count) setup = setups[i];

				// Hashtable.Add throws on a duplicate key, so the same setup instance must not
				// appear twice in the list; the table is cleared at the top of Init for this
				// reason.
				setupToTabPage.Add(setup, tabPage);

				curContainer.Init(setup, Manager);							//3)init: then initialize
				mContentParameters.AddRange(curContainer.GetParameters().ToArray()); //and add its parameters to the table view
				
				#region Tabpage highlighting (if Dmcc has Selected)
                // The handler stays attached until UnInit detaches it, so a name change on any
                // displayed setup retitles its tab through Setup_NameChanged.
                setup.NameTranslatedChanged += new EventHandler(Setup_NameChanged);

                if (setup.NameTranslated != null) //2014-05-29: never pass null to tabpage.text
                {
                    tabPage.ToolTipText = setup.NameTranslated;
                    // Names longer than five characters are cut to five plus "...", e.g. Id 2
                    // named "Outdoor" gives "3: Outdo...". Setup_NameChanged later replaces this
                    // with a width-based cut.
                    if (setup.NameTranslated.Length > 5)
                        tabPage.Text = (setup.Id + 1).ToString() + ": " + setup.NameTranslated.Substring(0, 5) + "...";
                    else
                        tabPage.Text = (setup.Id + 1).ToString() + ": " + setup.NameTranslated;
                }
                else if (setup.IsMainSetup)
                {
                    String text = UIResources.GetString("MainSetupName");
                    tabPage.ToolTipText = text;
                    if (text.Length > 5)
                        tabPage.Text = (setup.Id + 1).ToString() + ": " + text.Substring(0, 5) + "...";
                    else
                        tabPage.Text = (setup.Id + 1).ToString() + ": " + text;
                }
                else
                {
                    // The format argument here is the loop index i, while Setup_NameChanged
                    // formats the same resource with the setup id, so both paths give the same
                    // text only when i equals the id.
                    String text = String.Format(UIResources.GetString("DefaultSetupName"), i);
                    tabPage.ToolTipText = text;
                    if (text.Length > 5)
                        tabPage.Text = (setup.Id + 1).ToString() + ": " + text.Substring(0, 5) + "...";
                    else
                        tabPage.Text = (setup.Id + 1).ToString() + ": " + text;
                }
				#endregion
			}
			// Selecting index 0 raises SelectedIndexChanged when the index actually changes, which
			// reports the main setup as the current tab.
			tabControlCameraControl.SelectedIndex = 0;	//initialize default current settup
		}

		//<summary>
		//Allows the screen to clear what the user has done on screen with respect to entering data
		//since it will re-initialize all the date from the right of the directory
		//</summary>
		//form closing
		public void UnInit()
		{
			//call uninit on all the containers (removing event handlers etc)
			CameraControlContainer[] containers = new CameraControlContainer[]{cameraControlContainerMainSetup,
								cameraControlContainerSetup1,
								cameraControlContainerSetup2,
								cameraControlContainerSetup3};
			// All four containers are uninitialised, even when fewer tabs were shown.
			for(int i = 0; i < tabpagesList.Length; i++)
			{
				CameraControlContainer curContainer = containers[i];
				curContainer.UnInit(null, Manager);	//can fail if null, should have a Uninit() without args as well

			}

	            //unregister name-changed event handlers - if a CameraControl is opened again,
			//*different* setup instantces are instantiated - the old should no longer be listend to
			
			System.Collections.Generic.List<Cognex.GalnoRia.DataMan.DataObjects.SetupTree> setups = new System.Collections.Generic.List<Cognex.GalnoRia.DataMan.DataObjects.SetupTree>();
			//WARN: hack|workaround: how is Manager.SetupContainer==null possible ?
			if (Manager == null || Manager.SetupContainer == null || Manager.SetupContainer.MainSetup == null || Manager.SetupContainer.AdditionalSetups == null) return;
			
			setups.Add(Manager.SetupContainer.MainSetup);
			setups.AddRange(Manager.SetupContainer.AdditionalSetups.ToArray());
			
			for(int i = 0; i < setups.Count; i++)
			{
				SetupTree setup = null;
				if(i < setups.Count) setup = setups[i];
				// Detaching matters because a reopened pane gets different setup instances, and
				// otherwise the old ones would keep calling into this pane.
				setup.NameTranslatedChanged -= new EventHandler(Setup_NameChanged);
			}		
		}

		//associate manager with the CameraControlContainer
		//Reference to the manager related to this dialog.
		[Browsable(false), ReadOnly(true), 
		Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		public override ManagerBase Manager
		{
			set
			{
				// Init runs only when the manager already has a setup container; otherwise the
				// tabs stay as they were.
				if (value != null)
				{
					this.mManager = value;
					if (null != mManager.SetupContainer)	//has to be initialized first
					{
						Init();		//inits controls with images, container is initialized when tabpages are added
					}
				}
				else
				{
					// UnInit runs before the field is cleared, because it reads the setups through
					// Manager.
					if (null != mManager)
					{
						UnInit();
						mManager = null;
					}
				}
			}
			get
			{
				return this.mManager;
			}
		}

        /// <summary>
        /// A user change the name of a setup of DataMan Setup Tool
        /// we have to update the corresponding tab name with the new setup name
        /// </summary>
        /// <param name="sender">SetupTree</param>
        /// <param name="e">EventArgs</param>
        private void Setup_NameChanged(object sender, System.EventArgs e)
        {
            if (!IsDisposed)
            {
                Cognex.GalnoRia.DataMan.DataObjects.SetupTree setup = sender as Cognex.GalnoRia.DataMan.DataObjects.SetupTree;
                // Setups not shown in a tab, such as those past the fourth, are ignored here.
                if (!this.setupToTabPage.Contains(setup)) return;

                System.Windows.Forms.TabPage tabPage = this.setupToTabPage[setup] as System.Windows.Forms.TabPage;
                if (tabPage == null) return;
                // The tooltip keeps the full, untruncated name while the tab text may be cut.
                tabPage.ToolTipText = setup.NameTranslated;

                //resize and truncate text to tabpage
                //also see comments in CameraControlContainer.cs
                if (setup != null)
                {
                    // Measured without the page's handle: made before its tab control's (Init runs before the
                    // pane is shown), Mono keeps that handle in a hidden window and the page is never drawn.
                    using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
                    {
                        // The main setup always counts as id 0 for the title number, whatever its
                        // Id property holds.
                        int id = setup.IsMainSetup ? 0 : setup.Id;
                        string text;
                        if (setup.NameTranslated != null)
                            text = setup.NameTranslated;
                        else
                            text = setup.IsMainSetup ? UIResources.GetString("MainSetupName") : String.Format(UIResources.GetString("DefaultSetupName"), id.ToString());//2013-02-12: not so sure about id here, bug# 15533

                        text = (id + 1).ToString() + ": " + text;

                        // A leading "W" is measured along with the text to leave room for the tab
                        // image and padding, so the cut happens before the text reaches the edge.
                        SizeF size = g.MeasureString("W" + text, tabPage.Font);

                        // Each of the four fixed-size tabs gets a quarter of the control width
                        // less a margin; for a width of 464 this is (460 / 4) - 20 = 95 pixels.
                        int width = (int)((tabControlCameraControl.Width - 4) / 4.0f) - 20;
                        if (size.Width >= width)
                        {
                            // Characters are dropped from the end until the text plus "..." fits.
                            // The length check stops the loop when even an empty text does not
                            // fit, so the title can shrink to just "...".
                            while (g.MeasureString("W" + text + "...", tabPage.Font).Width >= width)
                            {
                                if (text.Length == 0) break;
                                text = text.Substring(0, text.Length - 1);
                            }
                            text = text + "...";
                        }
                        tabPage.Text = text;
                    }

                    //resize only after changing title
                    tabControlCameraControl.PerformLayout();
                }
            }
        }

        /// <summary>
        /// Layout of the control changed: resize self|controls|parent parent|Title text
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		void CameraControlDialog_Layout(object sender, LayoutEventArgs e)
		{
			#region Resize
			int largestBottomValue = 0;
			int largestRightValue = 0;
			//each tabcontrol cameracontroldialog has one camera cameracintrolcontainer(4)*4, as tabpage controls has min height 300, max width 443
			foreach(TabPage tabPage  in tabControlCameraControl.TabPages)
			{
				foreach(Control ctrl in tabPage.Controls)
				{
                    // This pass only scans the containers; both values are overwritten below
                    // before use.
                    if (ctrl.Bottom > largestBottomValue)
                        largestBottomValue = ctrl.Bottom; //since all tabpages are same, this will be 400
					if( ctrl.Right > largestRightValue)
						largestRightValue = ctrl.Right; //this will be 342
				}
			}
            
			#region Resize the tab control and pane controls
			{
				int leftRightPadding = 2;
				int bottomPadding = 20;
				//first control, the tab control must be same as container container: resize tab control
				int tabControlHeight = 400; //400 tabpage height
				int tabControlWdith = 464; //464 width
                // Fixed size regardless of the scan above; the back panel is then sized around it.
                this.tabControlCameraControl.Size = new System.Drawing.Size(tabControlWdith, tabControlHeight);
				this.tabControlCameraControl.Location = new System.Drawing.Point(0, 24);

                //then computer the panel size to place it in the middle of the pane
                //each tabcontrol cameracintrolcontainer has one camera: 4 * 4
                //each tab page's container container has a height of 300, width of 443: container container is placed in the middle of tab pages (the only container)
                largestBottomValue = GetLargestBottomValue(this.panelBack);		//largest bottom value, returns height 400 -> bottom:0 + height 400
                largestRightValue = GetLargestRightValue(this.panelBack);		//largest bottom value, returns width 342 -> right:0 + width: 342

                // The back panel grows to its widest and lowest child plus padding: 30 pixels
                // wider and 60 pixels taller.
                this.panelBack.Size =
					new System.Drawing.Size(
						largestRightValue + leftRightPadding + 28,
						largestBottomValue + bottomPadding + 40);	//should: width: * 2 + 34, height: + 72

				#endregion
				#region Resize the pane

				//INITIALIZE VARIABLES NEEDED, INCLUDING DETERMINING THE BOTTOM OF THE TITLE UI ELEMENT
				int titleBottom = this.GetTitleBottom();
				// The panel starts right below the title, so the pane height below follows the
				// title height.
				this.panelBack.Location = new System.Drawing.Point(0, titleBottom);	//just below title bar (which has fixed height of 16)

				largestBottomValue = GetLargestBottomValue(this);
                // Width stays fixed at 464; height is the lowest child bottom plus 20.
                this.Size = new System.Drawing.Size(464, largestBottomValue + 20);	//width: * 2 + 34, height: 24 + 72 + 19 + 72

                #endregion
				#region Chinese
				//language specials
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.Equals("zh-CHS"))
				{
					// These fixed sizes replace everything computed above whenever this branch is
					// taken.
					panelBack.Size = new Size(464, 447);
					tabControlCameraControl.Size = new Size(444, 377);

					cameraControlContainerMainSetup.Size = new Size(442, 377);
					cameraControlContainerSetup1.Size = new Size(442, 377);
					cameraControlContainerSetup2.Size = new Size(442, 377);
					cameraControlContainerSetup3.Size = new Size(442, 377);

					tabPageMainSetup.Size = new Size(442, 377);
					tabPageSetup1.Size = new Size(442, 377);
					tabPageSetup2.Size = new Size(442, 377);
					tabPageSetup3.Size = new Size(442, 377);
					this.Size = new Size(464, 447 + 52);
				}

				#endregion
			}
			#endregion
		}

        private System.EventHandler cp;

        public event System.EventHandler tabControlCameraControlChanged
        {
            // The add and remove accessors lock on the instance, so subscribers can change from
            // other threads without losing a handler.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.cp += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.cp -= value;
            }
        }
		
		//<summary>
		//This function is called when the user makes a different tab active within the image
		//acquisition dialog.  When the new tab becomes active, the new set-up's calibration
		//file is loaded.
		//</summary>
		protected void OnTabPageChanged(EventArgs e)
		{
			// When nobody subscribes, the change goes straight to the manager, if one is set.
			if (cp != null)
				cp(this, e);
			else if (mManager != null)
				mManager.OnTabIndexChanged(this,e);
		}

		private void tabControlCameraControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Load the appropiate calibration file for the selected image acquistion setup.
			OnTabPageChanged(e);						
		}

		//<summary>
		//Allows the screen to select a tab page by tab page name. Returns true iff successful.
		//</summary>
		public override bool SetCurrentTabPageByName(String tabPageName)
		{
			// Only tabs currently in the control are searched, so a tab removed by Init cannot be
			// selected by name.
			foreach(System.Windows.Forms.TabPage tabPage in tabControlCameraControl.TabPages)
			{
				// Set the new tab page
				if(tabPage.Name.Equals(tabPageName))
				{
					tabControlCameraControl.SelectTab(tabPage);
					return true;
				}                               
			}
			// A missing name is reported and false is returned; no exception is thrown.
			Debug.print(this, 1, "*** Error: could not select CameraControl's tab page by name: "+tabPageName+". No such tab exists.");
			return false;
		}

		public void SetEnabled(int tabPage, int enabled)
		{
			// enabled is an index into imageListEnabled: 0 is the check image and 1 the X image.
			// tabPage must be 0 to 3, or the array access throws.
			tabpagesList[tabPage].ImageIndex = enabled;
		}
	}
}
