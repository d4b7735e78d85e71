/*
 * Shows a device's parameter trees as an editor: each setup tree and the device-info tree gets a
 * tab holding a TreeView, and selecting a node moves that node's group box of controls into the
 * right panel. Setting Manager to a non-null value builds the tabs once; setting it to null
 * unhooks events, uninitializes controls and clears everything. Two pieces of state are shared:
 * treeToTabPage lets name and language changes find a tab, and rightSideControls holds the leaf
 * controls now shown. Any checkbox, combo or int-selector change re-evaluates the Show and State
 * expressions of all of those controls, and BeforeSelect unhooks them before AfterSelect shows the
 * next node and hooks its controls.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Resources;
using System.Text;
using Cognex.GalnoRia.DataMan.UIBase;//IMainGui, DynamicGuiBuilder
using Cognex.GalnoRia.DataMan.UIBase.Controls;//DynamicGuiTreeNode
using Cognex.GalnoRia.DataMan.DataObjects;//ParameterTree, Parameter
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;//ContentParameter, ElementParameter
using Cognex.GalnoRia.DataMan.UI.Resources;//UIResources

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// Its tabs are built from the manager's setup container whenever Manager is set.
	/// </summary>
	public class AdvancedPane : PaneBase
	{
		private System.ComponentModel.Container components = null;
		private Panel panelBack;
		private Panel panelLeft;
		private Splitter splitter;
		private Panel panelRight;
		private TabControl tabControl;
		/// <summary>
		/// Assigned only by the Manager setter, and left as it is when the setter receives null, so
		/// teardown can still reach the old container.
		/// </summary>
		private Cognex.GalnoRia.DataMan.UIBase.ManagerBase mManager;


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
		/// The left panel holds the tab control, a 3-pixel splitter sits between, and the right
		/// panel fills the rest to show the selected node's group box.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AdvancedPane));
			this.panelBack = new System.Windows.Forms.Panel();
			this.panelRight = new System.Windows.Forms.Panel();
			this.splitter = new System.Windows.Forms.Splitter();
			this.panelLeft = new System.Windows.Forms.Panel();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.panelBack.SuspendLayout();
			this.panelLeft.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.AutoScroll = true;
			this.panelBack.Controls.Add(this.panelRight);
			this.panelBack.Controls.Add(this.splitter);
			this.panelBack.Controls.Add(this.panelLeft);
			this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBack.Location = new System.Drawing.Point(0, 32);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(760, 496);
			this.panelBack.TabIndex = 0;
			// 
			// panelRight
			// 
			this.panelRight.AutoScroll = true;
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelRight.Location = new System.Drawing.Point(355, 0);
			this.panelRight.Name = "panelRight";
			this.panelRight.Size = new System.Drawing.Size(405, 496);
			this.panelRight.TabIndex = 2;
			// 
			// splitter
			// 
			this.splitter.Location = new System.Drawing.Point(352, 0);
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(3, 496);
			this.splitter.TabIndex = 1;
			this.splitter.TabStop = false;
			// 
			// panelLeft
			// 
			this.panelLeft.AutoScroll = true;
			this.panelLeft.Controls.Add(this.tabControl);
			this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft.Location = new System.Drawing.Point(0, 0);
			this.panelLeft.Name = "panelLeft";
			this.panelLeft.Size = new System.Drawing.Size(352, 496);
			this.panelLeft.TabIndex = 0;
			// 
			// tabControl
			// 
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(352, 496);
			this.tabControl.TabIndex = 0;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// AdvancedPane
			// 
			this.Controls.Add(this.panelBack);
			this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
			this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
			this.Name = "AdvancedPane";
			this.Size = new System.Drawing.Size(760, 528);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.AdvancedPane_Layout);
			this.Controls.SetChildIndex(this.panelBack, 0);
			this.panelBack.ResumeLayout(false);
			this.panelLeft.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Constructor
		public AdvancedPane( IMainGuiManager mainGuiManager )
			: base( mainGuiManager )
		{
			InitializeComponent();
			// The title is a fixed string, not read through UIResources as the tab names are.
			Text = TitleText = "Developer Interface";
		}
		#endregion

		#region Public Methods
		public override void SetLanguage()
		{
			Text = TitleText = "Developer Interface";
			// Only the device-info tab is renamed; a setup tab that got a resource-based default
			// name keeps the text it had when it was built.
			if (mManager != null && mManager.SetupContainer != null &&
				mManager.SetupContainer.DeviceInfo != null &&
				treeToTabPage.ContainsKey(mManager.SetupContainer.DeviceInfo))
			{
				TabPage tabPage = treeToTabPage[mManager.SetupContainer.DeviceInfo] as TabPage;
				tabPage.Text = UIResources.GetString("DeviceInfoTabName");
			}
		}
		#endregion

		#region Layout Change

		/// <summary>
		/// Zeroes the width of the tree view in every tab, not just the sender's; each view is
		/// docked Fill, so its size is set again from its tab page when the tab lays out.
		/// </summary>
		private void TabPage_VisibleChanged(object sender, EventArgs e)
		{
			foreach (TabPage tabPage in tabControl.TabPages)
			{
				foreach (Control control in tabPage.Controls)
				{
					if (control is TreeView)
					{
						control.Width = 0;
					}
				}
			}
		}
		#endregion
		#region Lower Level Methods
		/// <summary>
		/// Filled by CreateParameterTreeTabPage and cleared at the start of CreateDynamicGui and
		/// the end of RemoveDynamicGui; Dictionary.Add throws on a duplicate key, so a tree can get
		/// only one tab between clears.
		/// </summary>
		private Dictionary<ParameterTree, TabPage> treeToTabPage = new Dictionary<
			ParameterTree, TabPage>(2);//initial capacity: 2 setups
		/// <summary>
		/// DynamicGuiBuilder turns the tree's root object into one TreeNode, measured with a
		/// Graphics from the tab control that the using block disposes, and that node becomes the
		/// only root of a new TreeView. Throws ArgumentNullException for a null tree.
		/// </summary>
		private TabPage CreateParameterTreeTabPage(ParameterTree parameterTree)
		{
			if (parameterTree == null)
				throw new ArgumentNullException("parameterTree");

			using (Graphics g = tabControl.CreateGraphics())
			{
				TreeNode node = DynamicGuiBuilder.CreateGuiForParameters(parameterTree.RootDataObject, g);
				TreeView treeView = new TreeView();
				treeView.SuspendLayout();
				treeView.Nodes.Clear();
				treeView.Nodes.Add(node);
				if (treeView.Nodes.Count > 0)
				{
					// The root is selected before AfterSelect and BeforeSelect are hooked below,
					// so building a tab shows nothing on the right; the right panel fills only
					// when the user selects a node or switches tabs.
					treeView.Nodes[0].Expand();
					treeView.SelectedNode = treeView.Nodes[0];
				}
				treeView.ResumeLayout();
				treeView.Dock = DockStyle.Fill;
				treeView.HideSelection = false;
				treeView.AfterSelect += new TreeViewEventHandler(treeView_AfterSelect);
				treeView.BeforeSelect += new TreeViewCancelEventHandler(this.parameterTreeView_BeforeSelect);
				treeView.VisibleChanged+=new EventHandler(TabPage_VisibleChanged);

				// Name order: the setup's own Name, else the main-setup resource name, else the
				// DefaultSetupName format filled with the setup's Id; any tree that is not a
				// SetupTree gets the device-info name.
				string tabName = "";
				if (parameterTree is SetupTree)
				{
					SetupTree setupTree = parameterTree as SetupTree;
					// Unhooked again in RemoveDynamicGui.
					setupTree.NameChanged += new EventHandler(setupTree_NameChanged);
					if (setupTree.Name != null)
						tabName = setupTree.Name;
					else if (setupTree.IsMainSetup)
						tabName = UIResources.GetString("MainSetupName");
					else
						tabName = string.Format(UIResources.GetString("DefaultSetupName"), setupTree.Id);
				}
				else
				{
					tabName = UIResources.GetString("DeviceInfoTabName");
				}

				TabPage retVal = new TabPage(tabName);
				retVal.Controls.Add(treeView);
				treeToTabPage.Add(parameterTree, retVal);
				return retVal;

			}
			
		}
		/// <summary>
		/// Returns at once if tabs exist, so assigning a different manager keeps the old tabs until
		/// Manager is first set to null. Tabs are ordered main setup, additional setups, secret
		/// setups, then device info, and are added in one AddRange after all are built.
		/// </summary>
		private void CreateDynamicGui()
		{
			if (tabControl.TabCount != 0)
			{
				return;
			}
			// mManager is non-null here because the Manager setter stores a non-null value before
			// calling this.
			if (mManager.SetupContainer == null)
				throw new InvalidOperationException(UIResources.GetString("ManagerNotInitialized"));
			
			List<TabPage> tabPageColl = new List<TabPage>(2);
			treeToTabPage.Clear();
			TabPage mainTabPage = CreateParameterTreeTabPage(mManager.SetupContainer.MainSetup);
			tabPageColl.Add(mainTabPage);
			int maxWidthOfTabPages = mainTabPage.Width;
			List<SetupTree> setupTreeColl = new List<SetupTree>();
			setupTreeColl.AddRange(
				mManager.SetupContainer.AdditionalSetups.ToArray());
			setupTreeColl.AddRange(
				mManager.SetupContainer.SecretSetups.ToArray());
			foreach (SetupTree parameterTree in setupTreeColl)
			{
				TabPage tempTabPage = CreateParameterTreeTabPage(parameterTree);
				tabPageColl.Add(tempTabPage);
				if (tempTabPage.Width > maxWidthOfTabPages)
					maxWidthOfTabPages = tempTabPage.Width;
			}
			if (mManager.SetupContainer.DeviceInfo != null)
			{
				TabPage diTabPage = CreateParameterTreeTabPage(mManager.SetupContainer.DeviceInfo);
				tabPageColl.Add(diTabPage);
			}
			tabControl.TabPages.AddRange(tabPageColl.ToArray());
		}
		/// <summary>
		/// If the manager, its container, the main setup or the additional setups are missing,
		/// nothing is unhooked or cleared. Otherwise the order is: unhook NameChanged, uninitialize
		/// the root nodes' group boxes, clear tabs, right panel and map, then UnInitPaneBase.
		/// </summary>
		private void RemoveDynamicGui()
		{
			if (mManager == null || mManager.SetupContainer == null ||
				mManager.SetupContainer.MainSetup == null || mManager.SetupContainer.AdditionalSetups == null)
			{
				//Just return without doing anything
				return;
			}

			SetupTree mainSetup = mManager.SetupContainer.MainSetup;
			// Removing with a new delegate works because delegates compare equal when target and
			// method match.
			mainSetup.NameChanged -= new EventHandler(setupTree_NameChanged);
			// Main, additional and secret setups are unhooked.
			foreach (SetupTree setupTree in mManager.SetupContainer.AdditionalSetups.ToArray())
			{
				setupTree.NameChanged -= new EventHandler(setupTree_NameChanged);
			}
			foreach (SetupTree setupTree in mManager.SetupContainer.SecretSetups.ToArray())
			{
				setupTree.NameChanged -= new EventHandler(setupTree_NameChanged);
			}
			if (mManager.SetupContainer.DeviceInfo != null)
			{
				ParameterTree parameterTree = mManager.SetupContainer.DeviceInfo;
				if (parameterTree is SetupTree)
				{
					(parameterTree as SetupTree).NameChanged -= new EventHandler(setupTree_NameChanged);
				}
			}
			foreach (TabPage tabPage in tabControl.TabPages)
			{
				// If a tab holds no TreeView, this new empty view gives no nodes to walk; if it
				// holds several, the last one found is used.
				TreeView treeView = new TreeView();
				foreach (Control control in tabPage.Controls)
				{
					if (control is TreeView)
						treeView = control as TreeView;
				}
				// Only root-level nodes are visited; UnInitJ2GB reaches nested group boxes, not
				// child tree nodes.
				foreach (TreeNode treeNode in treeView.Nodes)
				{
					DynamicGuiTreeNode dynamicGuiTreeNode = treeNode as DynamicGuiTreeNode;
					if (dynamicGuiTreeNode != null)
					{
						Janus2GroupBox groupBox = dynamicGuiTreeNode.Janus2GroupBox;
						this.UnInitJ2GB(groupBox);
					}
				}
			}			
			tabControl.Controls.Clear();
			panelRight.Controls.Clear();
			treeToTabPage.Clear();
			UnInitPaneBase();//avoid memory leak
		}
		/// <summary>
		/// Walks a group box depth-first, calling UnInit on each Janus2 leaf control of the five
		/// listed kinds; other controls are passed over.
		/// </summary>
		private void UnInitJ2GB(Janus2GroupBox groupBox)
		{
			if (groupBox == null)
				return;
			foreach (Control control in groupBox.Controls)
			{
				if (control is Janus2GroupBox)
					UnInitJ2GB(control as Janus2GroupBox);
				else if (control is Janus2CheckBox)
					(control as Janus2CheckBox).UnInit();
				else if (control is Janus2ComboBox)
					(control as Janus2ComboBox).UnInit();
				else if (control is Janus2IntSelector)
					(control as Janus2IntSelector).UnInit();
				else if (control is Janus2ReadOnlyTextBox)
					(control as Janus2ReadOnlyTextBox).UnInit();
				else if (control is Janus2TextBox)
					(control as Janus2TextBox).UnInit();
			}
		}
		private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			ShowNodeControls(e.Node);
		}

		/// <summary>
		/// A node that is not a DynamicGuiTreeNode leaves the right panel as it is. Otherwise the
		/// old content is removed, and if the node has a group box it is placed at the top-left and
		/// its controls are collected and hooked afresh.
		/// </summary>
		private void ShowNodeControls(TreeNode node)
		{
			DynamicGuiTreeNode dynamicGuiTreeNode = node as DynamicGuiTreeNode;
			if (dynamicGuiTreeNode != null)
			{
				Janus2GroupBox groupBox = dynamicGuiTreeNode.Janus2GroupBox;
				foreach (Control control in panelRight.Controls)
				{
					if (control is Janus2CheckBox)
					{
						(control as Janus2CheckBox).JanusCheckedChanged -= new EventHandler(AdvancedPane_CheckedChanged);
					}
					else if (control is Janus2ComboBox)
					{
						(control as Janus2ComboBox).SelectedIndexChanged -= new EventHandler(AdvancedPane_SelectedIndexChanged);
					}
					else if (control is Janus2IntSelector)
					{
						(control as Janus2IntSelector).SelectedIndexChanged -= new EventHandler(AdvancedPane_SelectedIndexChanged);
					}
				}
				panelRight.Controls.Clear();
				if (groupBox != null)
				{
					groupBox.Location = new Point(0, 0);
					panelRight.Controls.Clear();
					rightSideControls.Clear();
					panelRight.Controls.Add(groupBox);
					CollectGroupBoxControls(groupBox);
				}
			}
		}

		/// <summary>
		/// Leaf controls of the group box on the right, nested boxes included; rebuilt by
		/// ShowNodeControls and CollectGroupBoxControls.
		/// </summary>
		private List<Control> rightSideControls = new List<Control>();

		/// <summary>
		/// Each child first gets its Show and State applied, then group boxes are descended into
		/// and other controls are added to rightSideControls. Change handlers are hooked on
		/// checkboxes, combos and int selectors so that any change re-evaluates the whole list.
		/// </summary>
		private void CollectGroupBoxControls(Janus2GroupBox treeNodesGroupBox)
		{
			foreach (Control control in treeNodesGroupBox.Controls)
			{
				EvaluateShow(control);
				EvaluateState(control);
				if (control is Janus2GroupBox)
				{
					CollectGroupBoxControls(control as Janus2GroupBox);
				}
				else
				{
					rightSideControls.Add(control);
				}
				if (control is Janus2CheckBox)
				{
					(control as Janus2CheckBox).JanusCheckedChanged += new EventHandler(AdvancedPane_CheckedChanged);
				}
				else if (control is Janus2ComboBox)
				{
					(control as Janus2ComboBox).SelectedIndexChanged += new EventHandler(AdvancedPane_SelectedIndexChanged);
				}
				else if (control is Janus2IntSelector)
				{
					(control as Janus2IntSelector).SelectedIndexChanged += new EventHandler(AdvancedPane_SelectedIndexChanged);
				}
			}
		}

        /// <summary>
        /// For four control kinds, a non-empty State expression on the parameter sets Enabled from
        /// the manager's evaluation; an empty one leaves Enabled untouched. The casts need
        /// Parameter to be both an ElementParameter and a ContentParameter, otherwise
        /// InvalidCastException is thrown.
        /// </summary>
        private void EvaluateState(Control ctrl)
        {
            if (ctrl is Janus2CheckBox)
            {
                Janus2CheckBox janus = ctrl as Janus2CheckBox;
                if (!((ElementParameter)janus.Parameter).State.Equals(""))
                    janus.Enabled = this.mManager.EvaluateExpression(((ElementParameter)janus.Parameter).State,
                                                              (ContentParameter)janus.Parameter);
            }
            else if (ctrl is Janus2ComboBox)
            {
                Janus2ComboBox janus = ctrl as Janus2ComboBox;
                if (!((ElementParameter)janus.Parameter).State.Equals(""))
                    janus.Enabled = this.mManager.EvaluateExpression(((ElementParameter)janus.Parameter).State,
                                                              (ContentParameter)janus.Parameter);
            }
            else if (ctrl is Janus2IntSelector)
            {
                Janus2IntSelector janus = ctrl as Janus2IntSelector;
                if (!((ElementParameter)janus.Parameter).State.Equals(""))
                    janus.Enabled = this.mManager.EvaluateExpression(((ElementParameter)janus.Parameter).State,
                                                              (ContentParameter)janus.Parameter);
            }
            else if (ctrl is Janus2TextBox)
            {
                Janus2TextBox janus = ctrl as Janus2TextBox;
                if (!((ElementParameter)janus.Parameter).State.Equals(""))
                    janus.Enabled = this.mManager.EvaluateExpression(((ElementParameter)janus.Parameter).State,
                                                              (ContentParameter)janus.Parameter);
            }
        }

		/// <summary>
		/// Same pattern as EvaluateState, but the Show expression drives Visible.
		/// </summary>
		private void EvaluateShow(Control ctrl)
		{
			if (ctrl is Janus2CheckBox)
			{
				Janus2CheckBox janus = ctrl as Janus2CheckBox;
				if (!((ElementParameter)janus.Parameter).Show.Equals(""))
					janus.Visible = this.mManager.EvaluateExpression(((ElementParameter)janus.Parameter).Show,
															  (ContentParameter)janus.Parameter);
			}
			else if (ctrl is Janus2ComboBox)
			{
				Janus2ComboBox janus = ctrl as Janus2ComboBox;
				if (!((ElementParameter)janus.Parameter).Show.Equals(""))
					janus.Visible = this.mManager.EvaluateExpression(((ElementParameter)janus.Parameter).Show,
															  (ContentParameter)janus.Parameter);
			}
			else if (ctrl is Janus2IntSelector)
			{
				Janus2IntSelector janus = ctrl as Janus2IntSelector;
				if (!((ElementParameter)janus.Parameter).Show.Equals(""))
					janus.Visible = this.mManager.EvaluateExpression(((ElementParameter)janus.Parameter).Show,
															  (ContentParameter)janus.Parameter);
			}
			else if (ctrl is Janus2TextBox)
			{
				Janus2TextBox janus = ctrl as Janus2TextBox;
				if (!((ElementParameter)janus.Parameter).Show.Equals(""))
					janus.Visible = this.mManager.EvaluateExpression(((ElementParameter)janus.Parameter).Show,
															  (ContentParameter)janus.Parameter);
			}
		}
		/// <summary>
		/// The right panel holds one group box for whichever tree was used last, so switching tabs
		/// re-shows the new tab's selected node.
		/// </summary>
		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (tabControl.SelectedTab != null)
			{
				foreach (Control control in tabControl.SelectedTab.Controls)
				{
					TreeView tv = control as TreeView;
					if (tv != null)
					{
						TreeNode tn = tv.SelectedNode;
						if (tn != null)
						{
							ShowNodeControls(tn);
						}
					}
				}
			}
		}
		#endregion
		#region Event Handling
		private void setupTree_NameChanged(Object sender, EventArgs e)
		{
			SetupTree setupTree = sender as SetupTree;
			if (setupTree != null)
			{
				// Only trees with a tab are subscribed, and RemoveDynamicGui unhooks them all
				// before it clears the map.
				TabPage tabPage = treeToTabPage[setupTree];
				tabPage.Text = setupTree.Name;
			}
		} 
		#endregion

		#region Event Handlers
		/// <summary>
		/// Whenever the pane lays out, the tree side is set to half the pane's width, e.g. 760
		/// pixels wide gives a 380-pixel left panel.
		/// </summary>
		private void AdvancedPane_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			panelLeft.Width = this.Width / 2;
		}
		#endregion

		#region Properties
		[ReadOnly(true)]
		[Description("This object provides all the actual background funtionality of the Setup Tool.\n" +
		  "It is analgous to the Model from the MVC pattern.")]
		[Browsable(false)]
		public override ManagerBase Manager
		{
			get
			{
				return mManager;
			}
			set
			{
				// Teardown uses the manager already stored, since a null value is never assigned.
				if (value == null)
				{
					RemoveDynamicGui();
				}
				else
				{
					mManager = value;
					CreateDynamicGui();
				}
			}
		}
		[Category("Layout")]
		[Description("This is the dockstyle that the pane was designed to have")]
		[Browsable(true)]
		public override DockStyle RecommendedDockStyle
		{
			get
			{
				return DockStyle.Fill;
			}
		}
		#endregion

		/// <summary>
		/// Re-runs Show and then State for every leaf on the right, so one control's change can
		/// show, hide, enable or disable its siblings, including those inside nested group boxes.
		/// </summary>
		private void AdvancedPane_CheckedChanged(object sender, EventArgs e)
		{
			foreach (Control control in this.rightSideControls)
			{
				EvaluateShow(control);
				EvaluateState(control);
			}
		}

		/// <summary>
		/// Does the same work as AdvancedPane_CheckedChanged, for selection changes in combos and
		/// int selectors.
		/// </summary>
		private void AdvancedPane_SelectedIndexChanged(object sender, EventArgs e)
		{
			foreach (Control control in this.rightSideControls)
			{
				EvaluateShow(control);
				EvaluateState(control);
			}
		}

		/// <summary>
		/// Unhooks the change handlers of the shown leaves before the selection moves. AfterSelect
		/// then hooks the new node's controls, so re-selecting the same node does not subscribe its
		/// handlers twice.
		/// </summary>
		private void parameterTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			foreach (Control control in this.rightSideControls)
			{
				if (control is Janus2CheckBox)
				{
					(control as Janus2CheckBox).JanusCheckedChanged -=
						new EventHandler(AdvancedPane_CheckedChanged);
				}
				else if (control is Janus2ComboBox)
				{
					(control as Janus2ComboBox).SelectedIndexChanged -=
						new EventHandler(AdvancedPane_SelectedIndexChanged);
				}
				else if (control is Janus2IntSelector)
				{
					(control as Janus2IntSelector).SelectedIndexChanged -=
						new EventHandler(AdvancedPane_SelectedIndexChanged);
				}
			}
		}


	}
}
