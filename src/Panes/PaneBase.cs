using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
  /// <summary>
  /// This is the base class for all panes in the application.
  /// </summary>
	public partial class PaneBase : UserControl, IPaneCommon
	{
    private System.ComponentModel.Container components;
    private Panel panelBaseTitle;
    private Label labelTitle;

    /// <summary>
    /// The main gui manager this pane belongs to.
    /// </summary>
    public IMainGuiManager _MainGuiManager;

    /// <summary>
    /// This ArrayList holds the ContentParameters that are displayed
    /// </summary>
    protected ArrayList mContentParameters = new ArrayList();
    /// <summary>
    /// This gets or sets whether or not the pane is active. When it
    /// is inactive it will do nothing and will not have any of its
    /// ContentParameters shown. By default, this is true.
    /// </summary>
    protected bool mActive = true;

    // Additional nodes applied in the GetTableViewNodes pass.
    private List<TableViewNode> tableViewNodes = new List<TableViewNode>();

		/// <summary>
		/// Creates the PaneBase. This is used by all Panes in the application.
		/// </summary>
    /// <param name="mainGuiManager">The main gui manager</param>
    public PaneBase(IMainGuiManager mainGuiManager)
		{
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      _MainGuiManager = mainGuiManager;
		}

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Exceptions thrown while disposing are swallowed, base disposal included, so closing a pane
      // never throws from here.
      try
      {
        if (disposing && components != null)
        {
          components.Dispose();
        }
        base.Dispose(disposing);
      }
      catch
      {
      }
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.panelBaseTitle = new System.Windows.Forms.Panel();
      this.labelTitle = new System.Windows.Forms.Label();
      this.panelBaseTitle.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelBaseTitle
      // 
      this.panelBaseTitle.Controls.Add(this.labelTitle);
      this.panelBaseTitle.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelBaseTitle.Location = new System.Drawing.Point(0, 0);
      this.panelBaseTitle.Name = "panelBaseTitle";
      this.panelBaseTitle.Size = new System.Drawing.Size(424, 32);
      this.panelBaseTitle.TabIndex = 0;
      // 
      // labelTitle
      // 
      this.labelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelTitle.Location = new System.Drawing.Point(0, 0);
      this.labelTitle.Name = "labelTitle";
      this.labelTitle.Size = new System.Drawing.Size(424, 32);
      this.labelTitle.TabIndex = 0;
      this.labelTitle.Text = "Title Text";
      this.labelTitle.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
      // 
      // PaneBase
      // 
      this.Controls.Add(this.panelBaseTitle);
      this.Name = "PaneBase";
      this.Size = new System.Drawing.Size(424, 424);
      this.panelBaseTitle.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    /// <summary>
    /// Adds a dialog to the dialog list.
    /// </summary>
    /// <param name="dialog">The dialog to add</param>
    /// <param name="manager">The manager to use for this dialog</param>
    public void AddDialog(PaneDialogBase dialog, ManagerBase manager)
    {
      if (null == dialog) return;

      // The manager is applied even when the dialog ends up not added because its Text is already
      // present.
      if( dialog.Manager != manager ) {
        dialog.Manager = manager;
      }

      // Dialogs are keyed by their Text, so a second dialog with the same Text is not added and
      // the first one stays in both collections, even though its manager was already changed
      // above.
      if ((Dialogs != null) && !Dialogs.ContainsKey(dialog.Text))
        Dialogs.Add(dialog.Text, dialog);

	  // The name list is kept separately to hold the order of adding; it is updated on its own so
	  // it may be set while the dictionary is not.
	  if ((DialogNamesOrdered != null) && !DialogNamesOrdered.Contains(dialog.Text))
		DialogNamesOrdered.Add(dialog.Text);
    }

    /// <summary>
    /// Removes a dialog from the dialog list.
    /// </summary>
    /// <param name="dialog">The dialog to remove</param>
    public void RemoveDialog(PaneDialogBase dialog)
    {
      if (null == dialog) return;
      // The manager is cleared even when the dialog is not in this pane's collections.
      dialog.Manager = null;      
      if ((Dialogs != null) && (Dialogs.ContainsKey(dialog.Text)))
        Dialogs.Remove(dialog.Text);

      if ((DialogNamesOrdered != null) && (DialogNamesOrdered.Contains(dialog.Text)))
        DialogNamesOrdered.Remove(dialog.Text);
    }

    /// <summary>
    /// Removes all dialogs from the dialog list too.
    /// </summary>
    public void RemoveAllDialogs()
    {
      if (null != Dialogs)
      {
        // Managers are detached before Clear, since afterwards the dialogs can no longer be
        // reached from here.
        foreach (KeyValuePair<string, PaneDialogBase> pair in Dialogs)
        {
          pair.Value.Manager = null;
        }
        Dialogs.Clear();
      }

      if (null != DialogNamesOrdered)
      {
        DialogNamesOrdered.Clear();
      }
    }
    /// <summary>
    /// Adds the dialog to the dialogs of the pane when its Active flag is set, otherwise
    /// removes it. The given manager is applied to the dialog first.
    /// </summary>
    /// <param name="dialog">The dialog to manage</param>
    /// <param name="manager">The manager of the pane the dialog is or is not used in</param>
    /// <returns>True if the dialog is in use, false if it is not in use</returns>
    public bool AddOrRemoveDialog(PaneDialogBase dialog, ManagerBase manager)
    {
      if (null == dialog) return false;

      // Setting null first makes the dialog let go of its old manager before the new one is set;
      // AddDialog then sees the same manager and does not set it again.
      if (dialog.Manager != manager) {
        dialog.Manager = null;
        dialog.Manager = manager;
      }
      // Active is read after the manager is set, so it may depend on the new manager.
      if (dialog.Active==true) 
      {
        AddDialog(dialog, manager);
        return true;
      }
      else
      {
        RemoveDialog(dialog);
        return false;
      }
    }
    /// <summary>
    /// Manage a list of dialogs for being in use or not in use.
    /// Not in use means to be removed from the dialogs of the pane.
    /// In use means to be added to the dialogs of the pane.
    /// </summary>
    /// <param name="dialogs">The list of dialogs to manage</param>
    /// <param name="manager">The manager of the pane the dialogs are used in</param>
    /// <returns>An array of PaneDialogBase references of the dialogs in use currently by the pane</returns>
    public PaneDialogBase[] AddOrRemoveDialogs(PaneDialogBase[] dialogs, ManagerBase manager) 
    {
      List<PaneDialogBase> useDialogs = new List<PaneDialogBase>();
      // A null array throws here; null entries inside it are skipped by AddOrRemoveDialog and left
      // out of the result.
      foreach (PaneDialogBase dialog in dialogs)
      {
        if (AddOrRemoveDialog(dialog, manager) == true)
        {
          useDialogs.Add(dialog);
        }
      }
      // The result holds only the dialogs now in use, in the order given.
      return useDialogs.ToArray();
    }
    /// <summary>
    /// This initializes the dialogs for a given pane. This method first removes all of the dialogs and
    /// then applies a given ManagerBase object along with a list of dialogs. There is a Boolean value 
    /// that determines wether the SetLanguage() method gets called on these dialogs.
    /// </summary>
    /// <param name="dialogs">The dialogs to add</param>
    /// <param name="manager">The manager that should be applied</param>
    /// <param name="setLanguageToo">Whether the language shall be set</param>
    public void InitDialogs(PaneDialogBase[] dialogs, ManagerBase manager, bool setLanguageToo)
    {
      // All dialogs are removed first, so only the dialogs in this array remain afterwards, and
      // those not active are left with the given manager but outside the pane.
      RemoveAllDialogs();
      PaneDialogBase [] useDialog = AddOrRemoveDialogs(dialogs, manager);
      // Only dialogs in use get SetLanguage; dialogs that were left out are not updated.
      if (setLanguageToo)
      {
        foreach (PaneDialogBase dialog in useDialog )
        {
          dialog.SetLanguage();
        }
      }
    }
    /// <summary>
    /// This adds a given set of dialogs. This method first removes all of the dialogs and
    /// then adds the given dialogs without a manager.
    /// </summary>
    /// <param name="dialogs">The dialogs to add</param>
    public void AddDialogs(PaneDialogBase[] dialogs)
    {
      // Dialogs added here have their manager set to null, and are added whether or not they are
      // active.
      RemoveAllDialogs();
      foreach (PaneDialogBase dialog in dialogs)
      {
        AddDialog(dialog, null);
      }
    }

    #region Public Properties

    /// <summary>
    /// Adds a Title to the Top of the pane by dispaying a label contained in a panel docked at the top
    /// of the pane. If there is no title only the label will be visible.
    /// </summary>
    [Category("Appearance")]
    [Browsable(true)]
    [Description("The title displayed at the top of each Dialog")]
    public string TitleText
    {
      get
      {
        return labelTitle.Text;
      }
      set
      {
        labelTitle.Text = value;
      }
    }
    /// <summary>
    /// This holds the set of ContentParameters that are displayed on this Pane.
    /// </summary>
    public virtual ArrayList ContentParameters
    {
      get { return mContentParameters; }
    }
    /// <summary>
    /// This sets and gets Active. In some cases panes or their dialogs
    /// need to be temporarily deactivated. When this is the case, they
    /// shall override ProcessKeyPress() and ignore all key presses.
    /// Doing this allows key events to rely on the flow of the view.
    /// </summary>
    public virtual bool Active
    {
      get { return mActive; }
      set { mActive = value; }
    }
    /// <summary>
    /// This is called when the language changes.
    /// </summary>
    public virtual void SetLanguage()
    {
    }
    /// <summary>
    /// This adds a TableViewNode object that is applied in the GetTableViewNodes pass.
    /// </summary>
    protected void AddTableViewNode(TableViewNode node)
    {
      tableViewNodes.Add(node);
    }

    /// <summary>
    /// This adds a list of TableViewNode objects that are applied in the GetTableViewNodes pass.
    /// </summary>
    protected void AddRangeTableViewNode(IEnumerable<TableViewNode> collection)
    {
      tableViewNodes.AddRange(collection);
    }

    /// <summary>
    /// This clears all of the additional TableViewNode objects that are applied in the GetTableViewNodes pass.
    /// </summary>
    protected void ClearTableViewNodes()
    {
      tableViewNodes.Clear();
    }

    /// <summary>
    /// This retrieves the TabControl for the given collection of controls if there are more than 1 TabControls 
    /// it will only return the first one. So it is VERY important that a Pane inherit from PaneBase
    /// </summary>
    private TabControl GetTabControl(System.Windows.Forms.Control.ControlCollection controls)
    {
      // The search is depth first in control order and only goes into Panel children, so a tab
      // control inside any other container kind is not found.
      foreach (Control c in controls)
      {
        if (c is TabControl)
        {
          return (c as TabControl);
        }
        if (c is Panel)
        {
          TabControl tabControl = GetTabControl(c.Controls);
          if (null != tabControl)
          {
            return tabControl;
          }
        }
      }
      return null;
    }
    
    /// <summary>
    /// This is a general function that returns TableViewHeader node objects that should be
    /// displayed in the UI's TableView.  If they are selected, the PaneManager will set the
    /// appropriate keys as the GUI's current view.
    /// 
    /// <para>Implementers should override this function if they have specialized considerations
    /// for what is displayed in terms of TableView headers for each View.  For now, this default
    /// implementation will suffice.  It examines what is displayed on the Pane and chooses the
    /// appropriate objects.</para>
    /// </summary>
    /// <returns>A String array of node keys that represent what is currently displayed in the
    /// UI Table View pane</returns>
    public virtual List<TableViewNode> GetTableViewNodes()
    {
      List<TableViewNode> list = new List<TableViewNode>();

      // Extra nodes added by derived panes always come first, ahead of tab page and dialog nodes.
      list.AddRange(tableViewNodes);

      // Make sure this pane doesn't contain any tab control - which usually would work counter to the used 
      // algorithm for generating the tree view content
      TabControl tabControl = GetTabControl(Controls);
      if (null != tabControl)
      {
        // Iterate into TabPages!!!
        foreach (TabPage tabPage in tabControl.TabPages)
        {
          foreach (Control c in tabPage.Controls)
          {
            // Only controls derived from PaneTabPageBase on a tab page contribute nodes; other
            // controls on the page are skipped.
            if (c is PaneTabPageBase)
            {
              List<TableViewNode> tvList = ((PaneTabPageBase)c).GetTableViewNodes();
              list.AddRange(tvList);
            }
          }
        }
      }

      // The ordered name list takes precedence so the tree follows the order the dialogs were
      // added in; the dictionary's own order is used only when no name list is set.
      if (null != DialogNamesOrdered)
      {
        foreach (object obj in DialogNamesOrdered)
        {
          string dialogName = obj as string;
          // Every name here must also be a key in Dialogs, which AddDialog and RemoveDialog keep
          // in step; a name without a dictionary entry makes this lookup throw.
          PaneDialogBase dialog = Dialogs[dialogName];
          List<TableViewNode> dialogList = dialog.GetTableViewNodes();
          list.AddRange(dialogList);
        }
      }
      else if (null != Dialogs)
      {
        foreach (PaneDialogBase dialog in Dialogs.Values)
        {
          List<TableViewNode> dialogList = dialog.GetTableViewNodes();
          list.AddRange(dialogList);
        }
      }

      // A lone header with nothing under it would show an empty branch in the tree, so the pane
      // then contributes no nodes at all.
      if (list.Count==1 && list[0] is TableViewHeaderNode) {
        list.Clear();
      }
      return list;
    }

    /// <summary>
    /// This is a general function that returns TableViewHeader node objects that should be
    /// displayed in the UI's TableView. Only the ones that are to be set as 
    /// SetupSelection.ReadSetup. The caller is responsible to check if this pane is to be
    /// displayed with all available detail.
    /// Sometimes also known as "Direct ReadSetup" Control. They have the "<Read Setups>" node
    /// in the tree addressing all things connected in more detail with that.
    /// 
    /// <para>Implementers should override this function if they have specialized considerations
    /// for what is displayed in terms of TableView headers for each View.  For now, this default
    /// implementation will suffice.  It examines what is displayed on the Pane and chooses the
    /// appropriate objects.</para>
    /// </summary>
    /// <returns>A String array of node keys that represent what is currently displayed in the
    /// UI Table View pane that shall be set as read setup control</returns>
    public virtual List<TableViewNode> GetReadSetupsNodes(List<TableViewNode> tableViewNodes)
    {
      List<TableViewNode> list = new List<TableViewNode>();
      // With no additional setups nothing is collected and an empty list is returned, whatever
      // nodes were passed in.
      if (Manager.SetupContainer.AdditionalSetups.Count > 0)
      {
        // We check the system for additional setups. Only if any present we monitor the configuration of this pane, otherwithse
        // it should be true that he is in synch with the entire system (someone has to fix the original differences).
        foreach (TableViewNode node in tableViewNodes)
        {
          // Only nodes that report themselves as read setup nodes are kept; header nodes are kept
          // here too if they do, and the loop below prunes the ones left empty.
          if (node.IsReadSetupNode() == true)
          {
            list.Add(node);
          }
        }
        // Remove any headers that are not necessary
        for (int i = (list.Count - 1); i >= 0; i--)
        {
          // Walking from the end keeps every index above i valid while entries at or below i are
          // removed, so each header is checked against the node that now follows it.
          if (list[i] is TableViewHeaderNode)
          {
            // A header that ends the list has nothing under it, so it is dropped.
            if (i == (list.Count - 1))
            {
              // Remove last header
              list.RemoveAt(i);
              continue;
            }
            // Headers directly above this one are dropped only while they have the same or a
            // deeper level; the first non-header or shallower header stops the scan, so parent
            // headers stay.
            for (int j=i-1;j>=0;j--) 
            {
              if( ! (list[j] is TableViewHeaderNode) || list[j].Level < list[i].Level) 
              {
                break;
              }
              list.RemoveAt(j);
              // Each removal below i shifts this header down one place, so i follows it; once i
              // goes below zero nothing is left to check.
              if (--i < 0)
              {
                break;
              }
            }
          }
        }
      }
      return list;
    }

    /// <summary>
    /// The caller will not say all nodes are to be synch'ed. Only those that depend on the existing
    /// additional setups in the system. This tests if that is required (=true).
    /// </summary>
    /// <returns>true if the pane will need to be sync'ed with the additional setups in the system</returns>
    public bool DependsOnReadSetups()
    {
      // Check if any of the visible params has a ReadSetup parameter setting. Return true immediately
      SetupTree setupFirst = TableViewResources.Manager.SetupContainer.GetFirstAdditionalSetup();
      if (setupFirst != null)
      {
        foreach (ContentParameter param in ContentParameters)
        {
          // One parameter that the first additional setup also holds is enough to return true; the
          // other setups are not checked.
          if (setupFirst.ContentDataObject(param.ParameterPathIdentifier) != null)
          {
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// This Resets the Pane
    /// </summary>
    public virtual void Reset()
    {
    }
    /// <summary>
    /// Resets the read result history.
    /// </summary>
    public virtual void ResetReadResultHistory()
    {
    }
    /// <summary>
    /// This save the configuration of any / all form elements.
    /// </summary>
    public virtual void SaveFormState()
    {
    }

    private Icon mIcon;
    
    /// <summary>
    /// This is the Image of the pane as it should appear in the applications menu
    /// </summary>
    [Browsable(true)]
    [Category("Appearance")]
    [Description("This is the Image of the pane as it should appear in the applications menu")]
    public virtual Icon MenuItemIcon
    {
      get { return mIcon; }
      set { mIcon = value; }
    }

    private Icon mIconGr;
    /// <summary>
    /// This is the Grey Image of the pane as it should appear in the applications menu
    /// </summary>
    [Category("Appearance")]
    [Browsable(true)]
    [Description("This is the Grey Image of the pane as it should appear in the applications menu")]
    public virtual Icon MenuItemIconGr
    {
      get { return mIconGr; }
      set { mIconGr = value; }
    }

    /// <summary>
    /// This event can be used currently by any pane that wants to report progress (-> read setup's device search pane at this time)
    /// </summary>
    public event ProgressReportHandler ProgressChanged;

    /// <summary>
    /// Fire the ProgressChanged event.
    /// Use this event for any lengthy task that you want to show progress for.
    /// </summary>
    /// <param name="e">Provide event arguments specific for this event.</param>
    protected virtual void OnProgressChanged(TaskProgressArgs e)
    {
      if (ProgressChanged != null)
      {
        ProgressChanged(this, e);
      }
    }

    private ManagerBase mPaneManager;

    /// <summary>
    /// The manager (the model) of the connected device; panes override this to set up and tear
    /// down when it is set and cleared.
    /// </summary>
    public virtual ManagerBase Manager
    {
      get { return mPaneManager; }
      set { mPaneManager = value; }
    }

    /// <summary>The dockstyle the pane was designed to have.</summary>
    public virtual DockStyle RecommendedDockStyle
    {
      get { return DockStyle.Fill; }
    }

    /// <summary>
    /// Called when a parameter that the Show or State expression of a shown parameter reads has
    /// changed (and once after subscribing); panes override it to update their controls.
    /// </summary>
    protected virtual void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
    }

    [Description("This indicates if the pane supports live display")]
    public virtual bool SupportsLiveDisplay
    {
      get { return false; }
    }

    // Stores the dialogs.
    private Dictionary<string, PaneDialogBase> mDialogs;

    /// <summary>
    /// Represents all the dialogs in pane.
    /// </summary>
    [Category("Appearance")]
    [Browsable(true)]
    [Description("Dialogs that shall appear")]
    public virtual Dictionary<string, PaneDialogBase> Dialogs
    {
      get { return mDialogs; }
      set { mDialogs = value; }
    }

    // mDialogNamesOrdered is a name list based to keep the dialogs in the same order as the panes.
    private List<string> mDialogNamesOrdered;

    /// <summary>
    /// Holds the names of the dialogs in the order they shall appear.
    /// </summary>
    [Category("Appearance")]
    [Browsable(true)]
    [Description("This is the Name of the pane as it should appear in the applications menu")]
    public virtual List<string> DialogNamesOrdered
    {
      get { return mDialogNamesOrdered; }
      set { mDialogNamesOrdered = value; }
    }

    /// <summary>
    /// Returns a reference to the tab page element of the pane.
    /// </summary>
    [Category("Appearance")]
    [Browsable(true)]
    [Description("This is the set of tab pages displayed on this pane")]
    public virtual TabPage CurrentTabPage
    {
      get { return null; }
    }

    /// <summary>
    /// Changes the currently displayed tab page.
    /// </summary>
    /// <param name="tabPageName">The name of the tab page that shall be displayed.</param>
    /// <returns>true if the tab page could be found and was switched, false if the tabPageName was wrong.</returns>
    public virtual bool SetCurrentTabPageByName(string tabPageName)
    {
      return false;
    }

    /// <summary>
    /// Forces a reset of the GUI in the pane and all of its controls.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public virtual void ResetGui()
    {
    }

    /// <summary>
    /// Set all Gui's NORMAL, DISABLED and NORESULTS. Only the VISIBLE property is left to the individual panes
    /// to make decisions on.
    /// </summary>
    public virtual void GetMainGuiSettingsOnPaneActivation(MainGuiSettings guiSettings)
    {
    }


    /// <summary>
    /// Handles the CheckChanged event of the given CheckBox. This method attempts
    /// to set the value of the given Parameter to the new checked state of the CheckBox.
    /// It also makes sure that the actual param value was set as attempted. This is 
    /// useful for situations where required conditions=[...] is set in the param's XML file.
    /// </summary>
    /// <param name="checkbox">The CheckBox in question</param>
    /// <param name="param">The BooleanParameter in question</param>
    /// <returns>If the new CheckBox matches the new Parameter. true is returned; otherwise,
	///	  false is returned.</returns>
    public static bool HandleCheckboxBoundToParam(CheckBox checkbox, BooleanParameter param)
    {
      // The parameter may refuse or change the value, so it is read back; when it differs, the
      // check box is reset to the stored value.
      param.Value = checkbox.Checked;
      if (param.Value == checkbox.Checked) return true;
      // Setting Checked here can raise the check box's change event again; with the value now
      // equal to the parameter that call returns true.
      checkbox.Checked = param.Value;
      return false;
    }

    /// <summary>
    /// This method is used for pane-based keyboard handling.  Setting KeyEventArgs.Handled to true will
    /// cause the event to stop processing.
    /// </summary>
    /// <param name="e">Parameter information about the key event that occurred</param>
    public virtual void ProcessKeyDown(KeyEventArgs e)
    {
    }

		/// <summary>
		/// Gets the bottom boundary of the pane by scanning all child controls and 
		/// returning the greatest bottom edge found.
		/// </summary>
		/// <param name="container">A control container</param>
    protected virtual int GetLargestBottomValue(Control container)
    {
        int largestBottomSoFar = 0;
 
        foreach (Control control in container.Controls)
        {
          // The title panel is skipped so that only content counts; hidden controls are skipped as
          // well.
          if (control != panelBaseTitle && control.Bottom > largestBottomSoFar
            && control.Visible)
            {
                largestBottomSoFar = control.Bottom;
            }
        }
        return largestBottomSoFar;
    }

    /// <summary>
    /// Gets the right boundary of the pane by scanning all child controls and 
    /// returning the greatest right edge found. 
    /// </summary>
    /// <param name="container">A control container</param>
    protected virtual int GetLargestRightValue(Control container)
    {
        int largestRightSoFar = 0;

        foreach (Control control in container.Controls)
        {
            // Unlike the bottom edge, hidden controls count here.
            if (control != panelBaseTitle && control.Right > largestRightSoFar)
            {
                largestRightSoFar = control.Right;
            }
        }
        return largestRightSoFar;
    }

    /// <summary>
    /// Gets the title label bottom boundary. (Useful in panes that are generated)
    /// </summary>
    protected int GetTitleBottom()
    {
        return panelBaseTitle.Bottom;
    }
    #endregion

    #region Cut Copy Paste Support

    /// <summary>
    /// This method performs a Cut on the selected Text if supported by the pane.
    /// </summary>
    public virtual void Cut()
    {
    }

    /// <summary>
    /// This method performs a Copy on the selected Text if supported by the pane.
    /// </summary>
    public virtual void Copy()
    {
    }

    /// <summary>
    /// This method performs a Paste on the selected Text if supported by the pane.
    /// </summary>
    public virtual void Paste()
    {
    }

    #endregion

		/// <summary>
    /// Uninitializes pane basics, releases the content parameters and all dialogs.
		/// </summary>
    protected void UnInitPaneBase()
    {
      // Dialogs are removed after the parameters so their managers are detached as well.
      if (mContentParameters != null)
      {
        mContentParameters.Clear();
      }
      RemoveAllDialogs();
    }

    /// <summary>
    /// Subscribe to all value changed events of every dependent ContentParameter.
    /// Note, PaneBase takes the list of content parameters from ContentParameters,
    /// which is likely be filled at construction time with if not passed subsequently.
    /// </summary>
    protected void SubscribeDependentParams()
    {
      foreach (ContentParameter shownParam in mContentParameters)
      {
        if (null != shownParam)
        {
          // The union of Show and State dependencies means a parameter used by both is subscribed
          // only once per shown parameter; one used by several shown parameters is subscribed once
          // for each of them.
          HashSet<ContentParameter> dependentParams = Manager.ExpressionDependsOn(shownParam.Show, shownParam);
          dependentParams.UnionWith(Manager.ExpressionDependsOn(shownParam.State, shownParam));

          foreach (ContentParameter dependantParam in dependentParams)
          {
            if (null != dependantParam)
            {
              dependantParam.ValueChanged += new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
            }
          }
        }
      }
      // A single call with no real change brings all controls to their current visibility and
      // enabled state right after subscribing.
      paramToSubscribe_ValueChanged(this, new ParameterValueChangedEventArgs(false));
    }

    /// <summary>
    /// Unsubscribe all value changed events of every dependent ContentParameter.
    /// </summary>
    protected void UnSubscribeDependentParams()
    {
      foreach (ContentParameter shownParam in mContentParameters)
      {
        if (null != shownParam)
        {
          // The set is built again the same way as when subscribing, so the handlers removed match
          // those added as long as the expressions have not changed in between.
          HashSet<ContentParameter> dependentParams = Manager.ExpressionDependsOn(shownParam.Show, shownParam);
          dependentParams.UnionWith(Manager.ExpressionDependsOn(shownParam.State, shownParam));

          foreach (ContentParameter dependantParam in dependentParams)
          {
            if (null != dependantParam)
            {
              dependantParam.ValueChanged -= new ParameterValueChangedHandler(paramToSubscribe_ValueChanged);
            }
          }
        }
      }
    }

		/// <summary>
    /// Update a check box depending on expressions set for that param. For assumption check the implemention 
    /// of the LoadUp() method in the derived pane.
		/// </summary>
		/// <param name="manager">Current manager</param>
		/// <param name="param">Parameter to bind control to</param>
		/// <param name="checkBox">checkBox control</param>
    public static void Update(ManagerBase manager, ContentParameter param, CheckBox checkBox)
    {
      if (null != param)
      {
        // Show sets visibility and State sets the enabled state; both are read each time for the
        // current values.
        checkBox.Visible = manager.EvaluateExpression(param.Show, param);
        checkBox.Enabled = manager.EvaluateExpression(param.State, param);
      }
    }

		/// <summary>
    /// Update a text box and corresponding label depending on expressions set for that param. 
		/// For assumption check the implemention  of the LoadUp() method in the derived pane.
		/// </summary>
		/// <param name="manager">Current manager</param>
		/// <param name="param">Parameter to bind control to</param>
		/// <param name="textBox">Text box</param>
		/// <param name="label">Corresponding label</param>
    public static bool Update(ManagerBase manager, ContentParameter param, TextBox textBox, Label label)
    {
      if (null != param)
      {
        bool visible = manager.EvaluateExpression(param.Show, param);
        bool enabled = manager.EvaluateExpression(param.State, param);
        if (null != label)
        {
          label.Visible = visible;
          label.Enabled = enabled;
        }
        if (null != textBox)
        {
          textBox.Visible = visible;
          textBox.Enabled = enabled;
        }
        // Only visibility is returned, so callers can lay out the controls that are shown; a null
        // parameter counts as not shown and leaves the controls untouched.
        return visible;
      }
      return false;
    }

		/// <summary>
    /// Update an option selection box  depending on expressions set for a corresponding parameter. 
		/// For assumption check the implemention  of the LoadUp() method in the derived pane.
		/// </summary>
		/// <param name="manager">Current manager</param>
		/// <param name="param">Parameter to bind control to</param>
		/// <param name="comboBox">Text box</param>
		/// <param name="label">Corresponding label</param>
    public static bool Update(ManagerBase manager, ContentParameter param, ComboBox comboBox, Label label)
    {
      if (null != param)
      {
        bool visible = manager.EvaluateExpression(param.Show, param);
        bool enabled = manager.EvaluateExpression(param.State, param);
        if (null != label)
        {
          label.Visible = visible;
          label.Enabled = enabled;
        }
        if (null != comboBox)
        {
          comboBox.Visible = visible;
          comboBox.Enabled = enabled;
        }
        // The same rules apply as for the text box overload: label and box are each optional, and
        // visibility is the result.
        return visible;
      }
      return false;
    }
    #region IPaneCommon implementation

    /// <summary>
    /// Explicit implementations send the interface members to the control's own Name and Focus.
    /// </summary>
    string IPaneCommon.Name
    {
        get { return this.Name; }
        set { this.Name = value; } 
    }

    bool IPaneCommon.Focus()
    {
        return this.Focus();
    }
    #endregion
  }
}
