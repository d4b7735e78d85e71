/*
 * Shows every public read setup as a column of a grid, with one row per parameter, and lets the
 * user add, delete, copy, paste, rename, reorder, activate and reset setups. Init gathers each
 * setup's used, enabled and name parameters, subscribes to parameter and grid events, and then
 * calls BuildTable. BuildTable lays out two fixed columns plus one column per setup and fills the
 * rows from table view nodes. Edits are written into setup parameters and sent through the
 * manager, either by one update worker after a paste or by a move request after a header drag.
 * Grid column 2 + i always carries public setup i in its Tag. ExportTable writes the shown rows to
 * a CSV builder under the grid lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
              
using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Utils;

using Debug = Cognex.GalnoRia.DataMan.Utils.Debug;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
  /// <summary>
  /// Pane over all public read setups, built on TableViewBase. The base class supplies the grid,
  /// the start setup controls, the shared content parameter list and the grid lock used throughout.
  /// </summary>
  public class ReadSetupsPane : TableViewBase
  {
    /// <summary>
    /// Path of the per-setup flag that marks a slot as occupied. A false value makes the slot free
    /// for GetNextAvailableSetupId, and a true value shows the setup's column in BuildTable.
    /// </summary>
    private string setupUsedPathId = "/Setup control/Used";
    /// <summary>
    /// Used flags that Init collects in AllPublicSetups order, skipping setups without the flag.
    /// ExportTable indexes this list by column minus 2. The capacity of 16 only preallocates.
    /// </summary>
    private List<BooleanParameter> setupUsedParameters = new List<BooleanParameter>(16);
    private string setupEnabledPathId = "/Setup control/Enabled";
    /// <summary>
    /// Enabled flags, filled in the same pass as the used flags. contextMenuStripSetups_Opening
    /// reads the entry at column index minus 2.
    /// </summary>
    private List<BooleanParameter> setupEnabledParameters = new List<BooleanParameter>(16);
    private string setupNamePathId = "/Setup control/Name";
    /// <summary>
    /// Setup name parameters in the same order. The rename handler edits the entry at column index
    /// minus 2.
    /// </summary>
    private List<TextParameter> setupNameParameters = new List<TextParameter>(16);
    /// <summary>
    /// Path of the integer read from the main setup. Init keeps the pane inactive unless this
    /// parameter exists and is at least 1.
    /// </summary>
    private string setupControlVersionPathId = "/Setup control/Version";

    private System.ComponentModel.IContainer components;
    private Button btnAddSetup;
    private ContextMenuStrip contextMenuStripSetups;
    private ToolStripMenuItem addToolStripMenuItem;
    private ToolStripMenuItem deleteToolStripMenuItem;
    private ToolStripMenuItem copyToolStripMenuItem;
    private ToolStripMenuItem pasteToolStripMenuItem;
    private ContextMenuStrip contextMenuStripReset;
    private ToolStripMenuItem resetToolStripMenuItem;
    private ToolStripMenuItem resetAllToolStripMenuItem;
    private ContextMenuStrip contextMenuStripMain;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem resetThisSetupToolStripMenuItem;
    private ToolStripMenuItem renameSetupToolStripMenuItem;

    /// <summary>
    /// Version parameter fetched in Init. It is consulted only by Init's gating checks.
    /// </summary>
    private IntegerParameter setupControlVersionParameter;

    /// <summary>
    /// Becomes true at the end of Init, only after every gating check passes. SetLanguage and
    /// UnInit return at once while it is false, and Active reports it.
    /// </summary>
    private bool isActive;

    /// <summary>
    /// Grid index of the setup header where a left press began. The value -1 means no press or drag
    /// is in progress, and MouseUp and MouseMove do nothing in that state.
    /// </summary>
    private int mouseDownColumnIndex = -1;
    /// <summary>
    /// Press location. MouseMove starts the visual drag only after more than 5 pixels of horizontal
    /// travel from this point.
    /// </summary>
    private System.Drawing.Point dragStartPosition = System.Drawing.Point.Empty;

    private TextBox textBoxTableViewReadSetupName;
    private CheckBox checkBoxTableViewReadSetupEnabled;

    /// <summary>
    /// Parameters taken from the last copied setup's ContentDataObjects. It stays null until a
    /// copy, and while it is null the Paste item is disabled and paste does nothing.
    /// </summary>
    ContentParameterCollection columnCopyData;
    /// <summary>
    /// Worker started by PasteIntoSetup to send the collected parameters. Each of its three
    /// handlers unhooks itself when it is raised.
    /// </summary>
    ManagerBase.ParameterValueUpdateWorkerM _pasteIntoWorker = null;

    /// <summary>
    /// Image of the pressed column header. It follows the cursor on top of wholeGridPanel while
    /// dragging.
    /// </summary>
    private PictureBox columnDragPanel;

    /// <summary>
    /// Snapshot of the whole grid, taken at press time. During a drag it is laid over the grid, and
    /// the drop marker line is drawn onto it.
    /// </summary>
    private PictureBox wholeGridPanel;


    #region Windows Designer generated declarations and methods
    
    /// <summary>
    /// Disposes the designer container, which owns the three context menus, and then lets the base
    /// class release its own resources.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the menus and the Add button and wires most click handlers. The two reset items get
    /// their Click handlers, and the setups menu gets its Opening handler, only in Init.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReadSetupsPane));
      this.contextMenuStripSetups = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.renameSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.resetThisSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.btnAddSetup = new System.Windows.Forms.Button();
      this.contextMenuStripReset = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.resetAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMenuStripMain = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.groupBoxStartingSetup.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartSetup)).BeginInit();
      this.splitContainer.Panel1.SuspendLayout();
      this.splitContainer.SuspendLayout();
      this.contextMenuStripSetups.SuspendLayout();
      this.contextMenuStripReset.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBoxStartingSetup
      // 
      this.groupBoxStartingSetup.Size = new System.Drawing.Size(250, 64);
      // 
      // splitContainer
      // 
      this.splitContainer.Panel1.Controls.Add(this.btnAddSetup);
      this.splitContainer.Panel1MinSize = 64;
      this.splitContainer.SplitterDistance = 64;
      // 
      // contextMenuStripSetups
      // 
      this.contextMenuStripSetups.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.renameSetupToolStripMenuItem,
            this.toolStripSeparator1,
            this.resetThisSetupToolStripMenuItem});
      this.contextMenuStripSetups.Name = "contextMenuStripSetups";
      this.contextMenuStripSetups.Size = new System.Drawing.Size(218, 142);
      // 
      // addToolStripMenuItem
      // 
      this.addToolStripMenuItem.Name = "addToolStripMenuItem";
      this.addToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
      this.addToolStripMenuItem.Text = "Add";
      this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
      // 
      // deleteToolStripMenuItem
      // 
      this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
      this.deleteToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
      this.deleteToolStripMenuItem.Text = "Delete";
      this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
      // 
      // copyToolStripMenuItem
      // 
      this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
      this.copyToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
      this.copyToolStripMenuItem.Text = "Copy";
      this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
      // 
      // pasteToolStripMenuItem
      // 
      this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
      this.pasteToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
      this.pasteToolStripMenuItem.Text = "Paste";
      this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
      // 
      // renameSetupToolStripMenuItem
      // 
      this.renameSetupToolStripMenuItem.Name = "renameSetupToolStripMenuItem";
      this.renameSetupToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
      this.renameSetupToolStripMenuItem.Text = "Rename Setup";
      this.renameSetupToolStripMenuItem.Click += new System.EventHandler(this.renameSetupToolStripMenuItem_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(214, 6);
      // 
      // resetThisSetupToolStripMenuItem
      // 
      this.resetThisSetupToolStripMenuItem.Name = "resetThisSetupToolStripMenuItem";
      this.resetThisSetupToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
      this.resetThisSetupToolStripMenuItem.Text = "reset all values in this setup";
      this.resetThisSetupToolStripMenuItem.Click += new System.EventHandler(this.resetThisSetupToolStripMenuItem_Click);
      // 
      // btnAddSetup
      // 
      this.btnAddSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnAddSetup.Location = new System.Drawing.Point(4, 37);
      this.btnAddSetup.Name = "btnAddSetup";
      this.btnAddSetup.Size = new System.Drawing.Size(164, 23);
      this.btnAddSetup.TabIndex = 1;
      this.btnAddSetup.Text = "add Setup...";
      this.btnAddSetup.UseVisualStyleBackColor = true;
      this.btnAddSetup.Click += new System.EventHandler(this.btnAddSetup_Click);
      // 
      // contextMenuStripReset
      // 
      this.contextMenuStripReset.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetToolStripMenuItem,
            this.resetAllToolStripMenuItem});
      this.contextMenuStripReset.Name = "contextMenuStripReset";
      this.contextMenuStripReset.ShowImageMargin = false;
      this.contextMenuStripReset.Size = new System.Drawing.Size(154, 70);
      // 
      // resetToolStripMenuItem
      // 
      this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
      this.resetToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
      this.resetToolStripMenuItem.Text = "reset in active setup";
      // 
      // resetAllToolStripMenuItem
      // 
      this.resetAllToolStripMenuItem.Name = "resetAllToolStripMenuItem";
      this.resetAllToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
      this.resetAllToolStripMenuItem.Text = "reset in all setups";
      // 
      // contextMenuStripMain
      // 
      this.contextMenuStripMain.Name = "contextMenuStripMain";
      this.contextMenuStripMain.Size = new System.Drawing.Size(61, 4);
      this.contextMenuStripMain.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripMain_Opening);
      // 
      // ReadSetupsPane
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
      this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
      this.Name = "ReadSetupsPane";
      this.Resize += new System.EventHandler(this.ReadSetupsPane_Resize);
      this.Controls.SetChildIndex(this.splitContainer, 0);
      this.groupBoxStartingSetup.ResumeLayout(false);
      this.groupBoxStartingSetup.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartSetup)).EndInit();
      this.splitContainer.Panel1.ResumeLayout(false);
      this.splitContainer.ResumeLayout(false);
      this.contextMenuStripSetups.ResumeLayout(false);
      this.contextMenuStripReset.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Builds the controls and sets the localized title. No setup data is read until Init runs.
    /// </summary>
    public ReadSetupsPane(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager) : base(mainGuiManager, readSetupManager)
    {
      // Must run first, because the statements below set properties on controls it creates.
      InitializeComponent();

      this.Text = TitleText = Resources.UIResources.GetString("ReadSetupsPaneName");
      this.Name = Resources.UIResources.GetString("ReadSetupsPaneNameEnglish");
    }

    /// <summary>
    /// Re-reads all texts from the resources. It does nothing while inactive, because the name text
    /// box and the enabled check box are created only when BuildTable runs.
    /// </summary>
    public override void SetLanguage()
    {
      if(!isActive)
        return;
      if(mManager == null)
        return;
      base.SetLanguage();

      this.Text = TitleText = Resources.UIResources.GetString("ReadSetupsPaneName");
      this.addToolStripMenuItem.Text = Resources.UIResources.GetString("addSetupMenuItem");
      this.deleteToolStripMenuItem.Text = Resources.UIResources.GetString("deleteSetupMenuItem");
      this.copyToolStripMenuItem.Text = Resources.UIResources.GetString("copySetupMenuItem");
      this.pasteToolStripMenuItem.Text = Resources.UIResources.GetString("pasteSetupMenuItem");
      this.btnAddSetup.Text = Resources.UIResources.GetString("addSetupMenuItem");
      this.checkBoxTableViewReadSetupEnabled.Text = Resources.UIResources.GetString("cbEnabled");
      this.textBoxTableViewReadSetupName.Text = Resources.UIResources.GetString("lblNameNoColon");
      this.resetThisSetupToolStripMenuItem.Text = Resources.UIResources.GetString("resetThisSetupMenuText");
      // Column 1 holds the parameter names. Setup i sits in column 2 + i, so with setup Ids 0, 1
      // and 2 the headers of columns 2, 3 and 4 are each formatted with their own Id.
      dataGridViewTableView.Columns[1].HeaderText = Resources.UIResources.GetString("hdrParameter");
      List<SetupTree> setups = mManager.SetupContainer.AllPublicSetups;
      int i;
      for(i = 0; i < setups.Count; i++)
      {
        SetupTree setup = setups[i];
        dataGridViewTableView.Columns[2 + i].HeaderText = string.Format(Resources.UIResources.GetString("DefaultSetupName"), setup.Id);
      }
      // Reapplies row formatting once the texts have changed.
      SetRowFormatAllRows();
    }

    
    /// <summary>
    /// Reports the pane as active only when a manager exists and Init passed every gating check.
    /// </summary>
    public override bool Active
    {
      get
      {
        if(mManager == null)
          return false;
        return isActive;
      }
    }

    /// <summary>
    /// Collects parameters, wires events and builds the table. Each early return leaves isActive
    /// false, but the setup changed event, the reset items and the setups menu handler are attached
    /// before those returns.
    /// </summary>
    public override void Init()
    {
      ReadSetupManager.OnSetupChanged += new EventHandler(ReadSetupManager_OnSetupChanged);
      // Emptied before refilling, so a repeated Init does not add the same parameters twice.
      mContentParameters.Clear();
      isActive = false;

      // This menu has no items. Its Opening handler cancels it and shows the setups menu or the
      // reset menu instead.
      this.dataGridViewTableView.ContextMenuStrip = this.contextMenuStripMain;
      this.resetAllToolStripMenuItem.Click += new System.EventHandler(this.resetAllToolStripMenuItem_Click);
      this.resetToolStripMenuItem.Click += new System.EventHandler(this.resetToolStripMenuItem_Click);
      this.contextMenuStripSetups.Opening += new CancelEventHandler(this.contextMenuStripSetups_Opening);


      // This is a direct cast, so a parameter of another type at this path throws
      // InvalidCastException instead of yielding null.
      setupControlVersionParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(setupControlVersionPathId);
      if(setupControlVersionParameter == null)
        return;
      if(setupControlVersionParameter.Value < 1)
        return;
      // With exactly one public setup the pane stays inactive, and no table is built.
      if(mManager.SetupContainer.AllPublicSetups.Count == 1)
        return;


      // From here the pane is live. The drag handlers are attached only in this state, which
      // matches UnInit returning early when inactive.
      isActive = true;
      dataGridViewTableView.MouseDown += new MouseEventHandler(dataGridViewTableView_MouseDown);
      dataGridViewTableView.MouseMove += new MouseEventHandler(dataGridViewTableView_MouseMove);
      dataGridViewTableView.MouseUp += new MouseEventHandler(dataGridViewTableView_MouseUp);
      dataGridViewTableView.MouseCaptureChanged += new EventHandler(dataGridViewTableView_MouseCaptureChanged);

      // The radio buttons mirror the main setup's start mode. Each parameter that is found joins
      // mContentParameters, and its later changes arrive through ValueChanged.
      lastSuccessfulDecodeParameter = (BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject(lastSuccessfulDecodePathId);
      if(lastSuccessfulDecodeParameter == null)
      {
        radioButtonReadSetupLastSuccessfulDecode.Visible = false;
      }
      else
      {
        mContentParameters.Add(lastSuccessfulDecodeParameter);
        radioButtonReadSetupLastSuccessfulDecode.Visible = true;
        if(lastSuccessfulDecodeParameter.Value == true)
          radioButtonReadSetupLastSuccessfulDecode.Checked = true;
        lastSuccessfulDecodeParameter.ValueChanged += new ParameterValueChangedHandler(lastSuccessfulDecodeParameter_ValueChanged);
      }
      startSetupParameter = (IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(startSetupPathId);
      if(startSetupParameter == null)
      {
        radioButtonStartSetup.Visible = false;
        numericUpDownStartSetup.Visible = false;
      }
      else
      {
        mContentParameters.Add(startSetupParameter);
        numericUpDownStartSetup.Visible = true;
        numericUpDownStartSetup.Value = startSetupParameter.Value;
        radioButtonStartSetup.Visible = true;
        // Start setup becomes the checked mode unless the last successful decode parameter exists
        // and is true.
        if(lastSuccessfulDecodeParameter == null || lastSuccessfulDecodeParameter.Value == false)
          radioButtonStartSetup.Checked = true;
        startSetupParameter.ValueChanged += new ParameterValueChangedHandler(startSetupParameter_ValueChanged);
      }
      // Hides the whole start setup panel when neither parameter exists.
      splitContainer.Panel1Collapsed = (lastSuccessfulDecodeParameter == null && startSetupParameter == null);

      triggerTypeParameter = (EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObject(triggerTypePathId);
      if(triggerTypeParameter != null)
        triggerTypeParameter.ValueChanged += new ParameterValueChangedHandler(triggerTypeParameter_ValueChanged);

      // The three lists are rebuilt in AllPublicSetups order. They stay index-aligned with the
      // setup columns only while every setup has all three parameters.
      setupUsedParameters.Clear();
      setupEnabledParameters.Clear();
      setupNameParameters.Clear();

      BooleanParameter pb;
      TextParameter pt;
      BooleanParameter pe;
      foreach(SetupTree s in mManager.SetupContainer.AllPublicSetups)
      {
        // Null setups are skipped. Each parameter found goes into the shared content list and into
        // its own per-kind list.
        if(s != null)
        {
          pb = (BooleanParameter)s.ContentDataObject(setupUsedPathId);
          if(pb != null)
          {
            mContentParameters.Add(pb);
            setupUsedParameters.Add(pb);
            // Only the used flags are watched here. Toggling one shows or hides its column through
            // setupUsedParameters_ValueChanged.
            setupUsedParameters[setupUsedParameters.Count - 1].ValueChanged += new ParameterValueChangedHandler(setupUsedParameters_ValueChanged);
          }
          pt = (TextParameter)s.ContentDataObject(setupNamePathId);
          if(pt != null)
          {
            mContentParameters.Add(pt);
            setupNameParameters.Add(pt);
          }
          pe = (BooleanParameter)s.ContentDataObject(setupEnabledPathId);
          if(pe != null)
          {
            mContentParameters.Add(pe);
            setupEnabledParameters.Add(pe);
          }
        }
      }

      // BuildTable depends on the lists filled above, because the enabled row node receives
      // setupUsedParameters.
      BuildTable();
      CollectDependentParams();
      SetRowFormatAllRows();
    }

    private void ReadSetupManager_OnSetupChanged(object sender, EventArgs e)
    {
      HandleSetupChanged();
    }


    /// <summary>
    /// Rebuilds columns and rows. It takes the setup container lock and then the grid lock, the
    /// same order the paste and menu handlers use. SelectionChanged is detached during the rebuild
    /// and reattached afterwards, so clearing and adding rows does not trigger the selection
    /// handler.
    /// </summary>
    private void BuildTable()
    {
      dataGridViewTableView.SelectionChanged -= dataGridViewTableView_SelectionChanged;
      lock (SetupToolBusinessLayer.SetupContainerLockObject)
      {
        lock (this.datagridLock)
        {
          int numberOfSetupCols = mManager.SetupContainer.AllPublicSetups.Count;

          // Columns are recreated only when their count differs from 2 plus the setup count; for
          // example, 4 setups need 6 columns. Otherwise the existing columns are kept and only
          // retitled, retagged and shown or hidden below.
          if (dataGridViewTableView.Columns.Count != (2 + numberOfSetupCols))
          {
            dataGridViewTableView.Columns.Clear();

            this.dataGridViewTableView.UseAutoCellResize = true;

            // Column 0 is a frozen, fixed 16 pixel image column named Expand that cannot be
            // resized or sorted.
            DataGridViewColumn imageColumn = new DataGridViewImageColumn();
            imageColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            imageColumn.ReadOnly = true;
            imageColumn.Width = 16;
            imageColumn.MinimumWidth = 16;
            imageColumn.Name = "Expand";
            imageColumn.HeaderText = "";
            imageColumn.Frozen = true;
            imageColumn.Resizable = DataGridViewTriState.False;
            imageColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewTableView.Columns.Add(imageColumn);

            // Column 1 is the frozen, read-only name column with a minimum width of 80.
            DataGridViewColumn nameColumn = new DataGridViewTextBoxColumn();
            nameColumn.ReadOnly = true;
            nameColumn.MinimumWidth = 80;
            nameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            nameColumn.HeaderText = Resources.UIResources.GetString("hdrParameter");
            nameColumn.Frozen = true;
            nameColumn.ReadOnly = true;
            dataGridViewTableView.Columns.Add(nameColumn);

            // Columns 2 onward hold one editable value column per public setup, each at least 80
            // wide.
            for (int i = 0; i < numberOfSetupCols; i++)
            {
              DataGridViewColumn column = new DataGridViewTextBoxColumn();
              column.SortMode = DataGridViewColumnSortMode.NotSortable;
              column.MinimumWidth = 80;
              column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
              dataGridViewTableView.Columns.Add(column);
            }
          }
          // Each setup column stores its SetupTree in Tag, which HandleSetupChanged,
          // SetupIdToColumnIndex, ColumnIndexToSetupId and the mouse handlers read back. A column
          // is hidden when its setup's used flag is false or missing.
          List<SetupTree> setups = mManager.SetupContainer.AllPublicSetups;
          for (int i = 0; i < setups.Count; i++)
          {
            SetupTree setup = setups[i];
            DataGridViewColumn setupColumn = dataGridViewTableView.Columns[2 + i];
            setupColumn.HeaderText = string.Format(Resources.UIResources.GetString("DefaultSetupName"), setup.Id);
            setupColumn.Tag = setup;

            BooleanParameter usedParameter = setup.ContentDataObject(this.setupUsedPathId) as BooleanParameter;
            setupColumn.Visible = (usedParameter != null) && usedParameter.Value;
          }

          // Rows are rebuilt every time, and lastSelection is reset because it referred to the old
          // rows.
          dataGridViewTableView.Rows.Clear();
          lastSelection = null;

          int indentLevel = 0;
          int firstColumnWidth = 0;

          // When the main setup has name and enabled parameters, their rows come first and are
          // frozen so they stay in view while scrolling. All other nodes follow them.
          tableViewNodes = new List<TableViewNode>();
          TextParameter nameParameter = mManager.SetupContainer.MainSetup.ContentDataObject(setupNamePathId) as TextParameter;
          if (nameParameter != null)
          {
            textBoxTableViewReadSetupName = new TextBox();
            textBoxTableViewReadSetupName.Text = Resources.UIResources.GetString("lblNameNoColon");
            TableViewTextNode nameGroup = new TableViewTextNode(textBoxTableViewReadSetupName, nameParameter);
            nameGroup.IsFrozen = true;

            tableViewNodes.Add(nameGroup);
          }

          BooleanParameter enableParameter = mManager.SetupContainer.MainSetup.ContentDataObject(setupEnabledPathId) as BooleanParameter;
          if (enableParameter != null)
          {
            checkBoxTableViewReadSetupEnabled = new CheckBox();
            checkBoxTableViewReadSetupEnabled.Text = Resources.UIResources.GetString("cbEnabled");
            TableViewReadSetupEnabledBooleanNode enableGroup = new TableViewReadSetupEnabledBooleanNode(checkBoxTableViewReadSetupEnabled, enableParameter, false, setupUsedParameters);
            enableGroup.IsFrozen = true;
            tableViewNodes.Add(enableGroup);
          }

          tableViewNodes.AddRange(GetReadSetupsNodes(Manager.TableViewCollection));
          // Header nodes set the indent of the nodes that follow them. With LevelShift the
          // following level equals the header level; without it the following level is one deeper.
          // The header itself always sits at its own level, so a level 1 header without LevelShift
          // puts the following parameters at level 2.
          foreach (TableViewNode tableViewNode in tableViewNodes)
          {
            int readSetupsNodesIndentLevel = indentLevel;
            if (tableViewNode is TableViewHeaderNode)
            {
              TableViewHeaderNode hdrNode = tableViewNode as TableViewHeaderNode;
              if (hdrNode.LevelShift)
                indentLevel = hdrNode.Level;
              else
                indentLevel = hdrNode.Level + 1;
              readSetupsNodesIndentLevel = hdrNode.Level;
            }

            tableViewNode.Level = readSetupsNodesIndentLevel;

            DataGridViewRow row = CreateDataGridViewRowMultipleSetups(tableViewNode);
            if (tableViewNode.IsFrozen)
              row.Frozen = true;
            DataGridViewCell firstCellCell = row.Cells[1];
            Padding padding = firstCellCell.Style.Padding;
            // Indents the name cell by the level times the indent width in pixels.
            padding.Left += readSetupsNodesIndentLevel * indent;
            firstCellCell.Style.Padding = padding;
            // A row is added only when it has a cell for every column, or when it is a header
            // without LevelShift. Any other row is left out of the grid.
            if (row.Cells.Count == 2 + mManager.SetupContainer.AllPublicSetups.Count ||
              tableViewNode is TableViewHeaderNode && !tableViewNode.LevelShift)
            {
              dataGridViewTableView.Rows.Add(row);
            }
            // Only headers at level 0 or 1 size the name column. The width is the bold text width
            // rounded up, plus the left padding, plus 14 pixels, and the largest result is kept.
            if (tableViewNode is TableViewHeaderNode && readSetupsNodesIndentLevel < 2)
            {
              using (Graphics g = dataGridViewTableView.CreateGraphics())
              {
                Font boldFont = new Font(dataGridViewTableView.DefaultCellStyle.Font, FontStyle.Bold);
                int indentWidth = (int)Math.Ceiling(g.MeasureString((string)firstCellCell.Value, boldFont, dataGridViewTableView.Width, StringFormat.GenericDefault).Width);

                indentWidth += padding.Left + 14;
                firstColumnWidth = Math.Max(firstColumnWidth, indentWidth);
              }
            }
          }
          nameParameter = null;
          enableParameter = null;

          // The name column never gets narrower than its minimum width.
          dataGridViewTableView.Columns[1].Width = Math.Max(firstColumnWidth, dataGridViewTableView.Columns[1].MinimumWidth);
        }
      }

      dataGridViewTableView.SelectionChanged += new EventHandler(dataGridViewTableView_SelectionChanged);

      // After the rebuild, spreads the value columns across the width that is left over.
      ReadSetupsPane_Resize(this, new EventArgs());
      UpdateSetupCountRelatedControls();

      // Colours the current setup's header and applies row formats, then passes both flags as true
      // to CollapseExpandAll.
      HandleSetupChanged();
      CollapseExpandAll(true, true);
    }

    /// <summary>
    /// Add is possible only while some public setup has a used flag that is present and false.
    /// </summary>
    private void UpdateSetupCountRelatedControls()
    {
      btnAddSetup.Enabled = GetNextAvailableSetupId() != -1;
    }

    /// <summary>
    /// Undoes Init's subscriptions and clears the rows and the per-setup lists. It does nothing
    /// when the pane is inactive.
    /// </summary>
    public override void UnInit()
    {
      if (!isActive)
        return;

      this.resetAllToolStripMenuItem.Click -= new System.EventHandler(this.resetAllToolStripMenuItem_Click);
      this.resetToolStripMenuItem.Click -= new System.EventHandler(this.resetToolStripMenuItem_Click);
      this.contextMenuStripSetups.Opening -= new CancelEventHandler(this.contextMenuStripSetups_Opening);

      dataGridViewTableView.MouseDown -= new MouseEventHandler(dataGridViewTableView_MouseDown);
      dataGridViewTableView.MouseMove -= new MouseEventHandler(dataGridViewTableView_MouseMove);
      dataGridViewTableView.MouseUp -= new MouseEventHandler(dataGridViewTableView_MouseUp);
      dataGridViewTableView.MouseCaptureChanged -= new EventHandler(dataGridViewTableView_MouseCaptureChanged);
      if (ReadSetupManager != null)
      {
        ReadSetupManager.OnSetupChanged -= new EventHandler(ReadSetupManager_OnSetupChanged);
      }
      if (startSetupParameter != null)
      {
        startSetupParameter.ValueChanged -= new ParameterValueChangedHandler(startSetupParameter_ValueChanged);
      }
      if (lastSuccessfulDecodeParameter != null)
      {
        lastSuccessfulDecodeParameter.ValueChanged -= new ParameterValueChangedHandler(lastSuccessfulDecodeParameter_ValueChanged);
      }
      if (triggerTypeParameter != null)
        triggerTypeParameter.ValueChanged -= new ParameterValueChangedHandler(triggerTypeParameter_ValueChanged);

      dataGridViewTableView.MouseDown -= new MouseEventHandler(dataGridViewTableView_MouseDown);
      dataGridViewTableView.MouseMove -= new MouseEventHandler(dataGridViewTableView_MouseMove);
      dataGridViewTableView.MouseUp -= new MouseEventHandler(dataGridViewTableView_MouseUp);
      dataGridViewTableView.MouseCaptureChanged -= new EventHandler(dataGridViewTableView_MouseCaptureChanged);

      // Detaches from every watched used flag before the list is cleared, so later changes to
      // those parameters no longer reach this pane.
      foreach (BooleanParameter p in setupUsedParameters)
        if (p != null)
          p.ValueChanged -= new ParameterValueChangedHandler(setupUsedParameters_ValueChanged);

      dataGridViewTableView.Rows.Clear();
      setupUsedParameters.Clear();
      setupEnabledParameters.Clear();
      setupNameParameters.Clear();
    }

    /// <summary>
    /// Runs when a setup's used flag changes. It refreshes the Add button, shows or hides that
    /// setup's column, rebalances the value column widths, and refreshes every node cell in that
    /// column.
    /// </summary>
    private void setupUsedParameters_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      UpdateSetupCountRelatedControls();

      var p = sender as BooleanParameter;
      if (p != null)
      {
        SetupTree setup = p.ParameterTree as SetupTree;
        if (setup != null)
        {
          // An index below 2 means the setup has no column, since SetupIdToColumnIndex returns -1
          // in that case, so nothing else is done.
          int c = SetupIdToColumnIndex(setup.Id);
          if (c >= 2)
          {
            dataGridViewTableView.Columns[c].Visible = p.Value;
            UpdateValueColumnsWidth();
            foreach (DataGridViewRow r in dataGridViewTableView.Rows)
            {
              if ((c >= 0) && (c < r.Cells.Count) && r.Cells[c] != null && r.Cells[c].Tag != null && r.Cells[c].Tag is TableViewNode)
                ((TableViewNode)r.Cells[c].Tag).UpdateGridViewCell();
            }
          }
        }
      }
    }

    /// <summary>
    /// Applies row formats, then paints the header of the manager's current setup in active caption
    /// colours and every other header in control colours. Columns 0 and 1 have no Tag, so they
    /// always get the control colours.
    /// </summary>
    private void HandleSetupChanged()
    {
      SetRowFormatAllRows();
      foreach(DataGridViewColumn column in dataGridViewTableView.Columns)
      {
        if((column.Tag != null) && ((column.Tag as SetupTree).Id == mManager.CurrentSetup.Id))
        {

          column.HeaderCell.Style.ForeColor = SystemColors.ActiveCaptionText;
          column.HeaderCell.Style.BackColor = SystemColors.ActiveCaption;
        }
        else
        {
          column.HeaderCell.Style.ForeColor = SystemColors.ControlText;
          column.HeaderCell.Style.BackColor = SystemColors.Control;
        }
      }
    }

    #region Field and context menu(s)

    private void addToolStripMenuItem_Click(object sender, EventArgs e)
    {
      AddSetupToSetups();
    }

    /// <summary>
    /// Offers the first free slot to the dialog. Copy mode copies the chosen source and pastes it
    /// into the slot under the new name, with its enabled value taken from the source. New mode
    /// marks the slot used and enabled and sets the given name.
    /// </summary>
    private void AddSetupToSetups()
    {
      bool newSetup = true;

      int sourceId = -1;
      string newName;
      AddSetupDialog addSetupDialog = new AddSetupDialog(mManager);
      // Returns -1 when no slot is free. The Add button and the Add menu item are disabled in that
      // state.
      int targetId = GetNextAvailableSetupId();
      DialogResult dialogResult = addSetupDialog.ShowDialogWithInit(targetId, out newSetup, out sourceId, out newName);
      if (dialogResult == DialogResult.OK)
      {
        if (!newSetup && sourceId != -1)
        {
          CopySetup(sourceId);
          PasteIntoSetup(targetId, false, newName, null);
        }
        else
        {
          PasteIntoSetup(targetId, true, newName, true);
        }

        UpdateValueColumnsWidth();

        // Scrolls the new setup's column into view when it is visible.
        int columnIndex = SetupIdToColumnIndex(targetId);

        if (columnIndex >= 2 && dataGridViewTableView.Columns[columnIndex].Visible)
          dataGridViewTableView.FirstDisplayedScrollingColumnIndex = columnIndex;
      }
    }

    /// <summary>
    /// Deleting clears a setup's used flag. When the device supports manageable setup IDs, the
    /// clicked setup is freed directly.
    /// </summary>
    private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
    {
      int setupId = ColumnIndexToSetupId(LastRightClickColumnHeaderIndex);
      
      if (mManager.DeviceDetails.Supports(ApplicationFeature.ManageableSetupIDs))
      {
        RemoveSetup(setupId);
      }
      else
      {
        // The last used slot is one below the first free Id, so a first free Id of 3 gives 2. A
        // different setup is first moved onto slot 2, and slot 2 is then freed. When no slot is
        // free the result is -2, and the clicked setup is freed directly.
        int lastActiveId = GetNextAvailableSetupId() - 1;
        if ((setupId != lastActiveId) && (lastActiveId >= 0))
        {
          mManager.TransmitMoveReadSetup(setupId, lastActiveId, mManager.SetupContainer);
          RemoveSetup(lastActiveId);
        }
        else
        {
          RemoveSetup(setupId);
        }
      }
      UpdateValueColumnsWidth();
    }

    private void copyToolStripMenuItem_Click(object sender, EventArgs e)
    {
      int sourceId = ColumnIndexToSetupId(LastRightClickColumnHeaderIndex);
      CopySetup(sourceId);
    }

    /// <summary>
    /// Remembers the source setup's parameters for a later paste. When the Id matches no public
    /// setup it returns false and keeps the previous copy.
    /// </summary>
    private bool CopySetup(int sourceId)
    {
      SetupTree source = mManager.SetupContainer.SearchPublicSetupsById(sourceId);
      if (source == null)
        return false;

      columnCopyData = source.ContentDataObjects;
      return true;
    }

    /// <summary>
    /// Pastes the copied parameters into the right-clicked setup under both locks. Because the name
    /// is passed as null, the destination keeps its own name.
    /// </summary>
    private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
    {
      lock (SetupToolBusinessLayer.SetupContainerLockObject)
      {
        lock (this.datagridLock)
        {
          if (columnCopyData != null)
          {
            int destinationId = ColumnIndexToSetupId(LastRightClickColumnHeaderIndex);
            PasteIntoSetup(destinationId, false, null, null);
          }
        }
      }
    }

    /// <summary>
    /// Writes values into the destination setup, collects every parameter it writes, and then sends
    /// only those through one update worker. The used flag is always set to true. A new setup also
    /// gets enabled set to true and the given name. A copy takes each boolean, integer, text and
    /// enumeration value found at the same path in the destination.
    /// </summary>
    private bool PasteIntoSetup(int destinationId, bool newSetup, string newName, bool? newEnabled)
    {
      // The search result is dereferenced directly, so destinationId must name an existing public
      // setup.
      ContentParameterCollection destinationParameters = mManager.SetupContainer.SearchPublicSetupsById(destinationId).ContentDataObjects;
      if (destinationParameters == null)
        return false;

      ContentParameterCollection destParamSubset = new ContentParameterCollection();

      // All assignments happen inside the scope of an AutoTransmitParameterDisabler, which is
      // disposed before the worker starts.
      using (new AutoTransmitParameterDisabler(mManager))
      {
        BooleanParameter targetNew = destinationParameters["/Setup control/Used"] as BooleanParameter;
        targetNew.Value = true;
        destParamSubset.Add(targetNew);

        if (newSetup)
        {
          BooleanParameter targetEnabled = destinationParameters["/Setup control/Enabled"] as BooleanParameter;
          targetEnabled.Value = true;

          TextParameter targetName = destinationParameters["/Setup control/Name"] as TextParameter;
          targetName.Value = newName;

          destParamSubset.Add(targetEnabled);
          destParamSubset.Add(targetName);
        }
        else
        {
          
          foreach (ContentParameter par in columnCopyData.Values)
          {
            if (par is BooleanParameter)
            {
              BooleanParameter val = par as BooleanParameter;
              BooleanParameter param = destinationParameters[val.ParameterPathIdentifier] as BooleanParameter;
              // The copied used flag is skipped, because the destination's flag was already forced
              // true above.
              if (param != null && par.ParameterPathIdentifier != "/Setup control/Used")
              {
                param.Value = val.Value;
                destParamSubset.Add(param);
              }
            }
            else if (par is IntegerParameter)
            {
              IntegerParameter val = par as IntegerParameter;
              IntegerParameter param = destinationParameters[val.ParameterPathIdentifier] as IntegerParameter;
              if (param != null)
              {
                param.Value = val.Value;
                destParamSubset.Add(param);
              }
            }
            else if (par is TextParameter)
            {
              TextParameter val = par as TextParameter;
              TextParameter param = destinationParameters[val.ParameterPathIdentifier] as TextParameter;
              if (param != null)
              {
                // When newName is null, as in a plain paste, the destination keeps its own name.
                // Otherwise newName replaces the source's name.
                if (par.ParameterPathIdentifier == "/Setup control/Name")
                {
                  if (newName == null)
                    continue;
                  param.Value = newName;
                }
                else
                {
                  param.Value = val.Value;
                }
                destParamSubset.Add(param);
              }
            }
            else if (par is EnumerationParameter)
            {
              EnumerationParameter val = par as EnumerationParameter;
              EnumerationParameter param = destinationParameters[val.ParameterPathIdentifier] as EnumerationParameter;
              if (param != null)
              {
                param.Value = val.Value;
                destParamSubset.Add(param);
              }
            }
          }
        }
      } // end of using(AutoTransmitParameterDisabler

      if (destParamSubset.Count > 0)
      {
        // One worker carries all collected parameters. The false argument is the
        // updateBufferedParamsOnly flag.
        _pasteIntoWorker = mManager.GetParameterValueUpdateWorkerM(destParamSubset, false /*updateBufferedParamsOnly*/);
        _pasteIntoWorker.Cancelled += new EventHandler(_pasteIntoWorker_Cancelled);
        _pasteIntoWorker.Completed += new EventHandler(_pasteIntoWorker_Completed);
        _pasteIntoWorker.Failed += new TaskMessageHandler(_pasteIntoWorker_Failed);
        _pasteIntoWorker.StartWorker();
      }

      // Returns true once the worker has been started. Its outcome arrives only through the three
      // events.
      return true;
    }

    /// <summary>
    /// Unhooks only the failure handler. The other two stay attached until they fire themselves.
    /// </summary>
    private void _pasteIntoWorker_Failed(object sender, TaskMessageArgs e)
    {
      _pasteIntoWorker.Failed -= new TaskMessageHandler(_pasteIntoWorker_Failed);
    }

    private void _pasteIntoWorker_Completed(object sender, EventArgs e)
    {
      _pasteIntoWorker.Completed -= new EventHandler(_pasteIntoWorker_Completed);
    }

    private void _pasteIntoWorker_Cancelled(object sender, EventArgs e)
    {
      _pasteIntoWorker.Cancelled -= new EventHandler(_pasteIntoWorker_Cancelled);
    }


    /// <summary>
    /// Maps the right-clicked column to the name list by subtracting the two fixed columns, so
    /// column 4 maps to entry 2. The name changes only when the dialog ends with OK and the text
    /// differs.
    /// </summary>
    private void renameSetupToolStripMenuItem_Click(object sender, EventArgs e)
    {
      int columnIndex = LastRightClickColumnHeaderIndex;
      int setupArrayIndex = columnIndex - 2;
      string oldName = (setupNameParameters[setupArrayIndex] as ContentParameter).ValueString;
      RenameSetupDialog renameSetupDialog = new RenameSetupDialog(oldName);
      DialogResult dialogResult = renameSetupDialog.ShowDialog();
      if (dialogResult == DialogResult.OK && oldName != renameSetupDialog.SetupName)
      {
        setupNameParameters[setupArrayIndex].Value = renameSetupDialog.SetupName;
      }
    }

    /// <summary>
    /// Decides which real menu to show. A header click shows the setups menu. A name or value cell
    /// with a non-empty selection name shows the reset menu. Any other click opens nothing.
    /// </summary>
    private void contextMenuStripMain_Opening(object sender, CancelEventArgs e)
    {
      // default to never opening.
      e.Cancel = true;
      // Converts the screen cursor position into grid client coordinates for Show.
      Point clickedPoint = dataGridViewTableView.PointToClient(new Point(Control.MousePosition.X, MousePosition.Y));

      if (LastRightClickColumnHeaderIndex >= 0)
      {
        // right click occurred over column header.
        contextMenuStripSetups.Show(dataGridViewTableView, clickedPoint);
        return;
      }

      if (LastRightClickIsNameOrValueCell)
      {
        // right click occurred over parameter name cell or value cell.
        lock (SetupToolBusinessLayer.SetupContainerLockObject)
        {
          lock (this.datagridLock)
          {
            TableViewBase.GridSelection gridSel = GetClickedGridSelection(false);
            if (gridSel != null)
            {
              if (string.IsNullOrEmpty(gridSel.SelectionName) == false)
              {
                // Picks the singular or plural reset text from the selection size. The reset in
                // all setups item is hidden when the selected cells have unique names.
                string reset = Resources.UIResources.GetString(gridSel.IsMultipleCellSelection
                  ? "resetTableViewValuesInActiveSetupMenuText" : "resetTableViewValueInActiveSetupMenuText");
                this.resetToolStripMenuItem.Text = string.Format(reset, gridSel.SelectionName);
                this.resetAllToolStripMenuItem.Text = string.Format(Resources.UIResources.GetString("resetTableViewValuesInAllSetupsMenuText"), gridSel.SelectionName);
                if (gridSel.UniqueNamesFoundForCells)
                  this.resetAllToolStripMenuItem.Visible = false;
                else
                  this.resetAllToolStripMenuItem.Visible = true;

                contextMenuStripReset.Show(dataGridViewTableView, clickedPoint);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Fills the item texts with the quoted setup name. It cancels the menu when the clicked column
    /// carries no SetupTree, which is the case for columns 0 and 1.
    /// </summary>
    private void contextMenuStripSetups_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      SetupTree setup = dataGridViewTableView.Columns[LastRightClickColumnHeaderIndex].Tag as SetupTree;
      if (setup == null)
      {
        e.Cancel = true;
        return;
      }
      string setupName = setup.Name;
      this.addToolStripMenuItem.Text = Resources.UIResources.GetString("addSetupMenuItem");
      this.deleteToolStripMenuItem.Text = string.Format(Resources.UIResources.GetString("deleteSetupMenuItem"), "\"" + setupName + "\"");
      this.copyToolStripMenuItem.Text = string.Format(Resources.UIResources.GetString("copySetupMenuItem"), "\"" + setupName + "\"");
      // The paste text names the copied setup when the copy has a name parameter; otherwise the
      // placeholder is filled with an empty string.
      this.pasteToolStripMenuItem.Text = string.Format(Resources.UIResources.GetString("pasteSetupMenuItem"), (columnCopyData != null && columnCopyData[setupNamePathId] != null) ? "\"" + (columnCopyData[setupNamePathId] as TextParameter).ValueString + "\"" : "");
      this.renameSetupToolStripMenuItem.Text = string.Format(Resources.UIResources.GetString("renameSetupMenuItem"), "\"" + setupName + "\"");

      addToolStripMenuItem.Enabled = GetNextAvailableSetupId() >= 0;

      int setsupCount = GetEnabledSetupCount();
      int columnIndex = SetupIdToColumnIndex(setup.Id);
      int setupArrayIndex = columnIndex - 2;
      // Delete is blocked only when at most one setup is both used and enabled and this setup's
      // enabled flag is true, which keeps the last enabled setup. With two enabled setups the
      // count is 2, so delete stays available.
      deleteToolStripMenuItem.Enabled = !(setsupCount <= 1 && setupEnabledParameters[setupArrayIndex].Value);
      pasteToolStripMenuItem.Enabled = ((columnCopyData != null) && (columnCopyData[setupNamePathId] != null));
    }

    /// <summary>
    /// Linear search through the Tags of the setup columns. Returns -1 when no column holds that
    /// Id.
    /// </summary>
    private int SetupIdToColumnIndex(int setupId)
    {
      for (int i = 2; i < dataGridViewTableView.Columns.Count; i++)
      {
        SetupTree setup = dataGridViewTableView.Columns[i].Tag as SetupTree;
        if (setup != null && setup.Id == setupId)
          return i;
      }
      return -1;
    }

    /// <summary>
    /// Walks the displayed, non-frozen columns from the first one and matches them by DisplayIndex,
    /// returning the Id from the matching column's Tag. Returns -1 when the index is not a value
    /// column or no displayed column has that position.
    /// </summary>
    private int ColumnIndexToSetupId(int columnIndex)
    {
      if (!IsValueColumn(columnIndex))
        return -1;

      DataGridViewColumn c = dataGridViewTableView.Columns.GetFirstColumn(DataGridViewElementStates.Displayed, DataGridViewElementStates.Frozen);
      if (c.DisplayIndex == columnIndex)
      {
        return ((SetupTree)c.Tag).Id;
      }
      for (int i = 0; i < dataGridViewTableView.Columns.Count; i++)
      {
        c = dataGridViewTableView.Columns.GetNextColumn(c, DataGridViewElementStates.Displayed, DataGridViewElementStates.Frozen);
        if (c == null)
          break;
        if (c.DisplayIndex == columnIndex)
        {
          return ((SetupTree)c.Tag).Id;
        }
      }
      return -1;
    }

    /// <summary>
    /// Frees a slot by setting its used flag to false. It throws for an unknown Id and returns
    /// false when the flag is missing.
    /// </summary>
    private bool RemoveSetup(int setupId)
    {
      SetupTree setup = mManager.SetupContainer.SearchPublicSetupsById(setupId);
      if (setup == null)
        throw new ArgumentOutOfRangeException("setupId");
      BooleanParameter nameParameter = setup.ContentDataObject(setupUsedPathId) as BooleanParameter;
      if (nameParameter == null)
        return false;
      nameParameter.Value = false;
      return true;
    }

    /// <summary>
    /// Sets the given setup's used flag to the passed value. It throws for an unknown Id and
    /// returns false when the flag is missing.
    /// </summary>
    private bool EnableDisableSetup(int setupId, bool enable)
    {
      SetupTree setup = mManager.SetupContainer.SearchPublicSetupsById(setupId);
      if (setup == null)
        throw new ArgumentOutOfRangeException("setupId");
      BooleanParameter nameParameter = setup.ContentDataObject(setupUsedPathId) as BooleanParameter;
      if (nameParameter == null)
        return false;
      nameParameter.Value = enable;
      return true;
    }


    /// <summary>
    /// Returns the Id of the first public setup, in AllPublicSetups order, whose used flag exists
    /// and is false. Returns -1 when every slot with a flag is used.
    /// </summary>
    private int GetNextAvailableSetupId()
    {
      foreach (SetupTree setup in mManager.SetupContainer.AllPublicSetups)
      {
        BooleanParameter availParam = setup.ContentDataObject(setupUsedPathId) as BooleanParameter;
        if ((availParam != null) && (availParam.Value == false))
        {
          return setup.Id;
        }
      }
      return -1;
    }


    /// <summary>
    /// Counts the setups whose used and enabled flags both exist and are true.
    /// </summary>
    private int GetEnabledSetupCount()
    {
      int result = 0;

      foreach (SetupTree setup in mManager.SetupContainer.AllPublicSetups)
      {
        BooleanParameter usedParam = setup.ContentDataObject(setupUsedPathId) as BooleanParameter;
        BooleanParameter enableParam = setup.ContentDataObject(setupEnabledPathId) as BooleanParameter;
        if ((usedParam != null) && (usedParam.Value == true) && (enableParam != null) && (enableParam.Value == true))
        {
          result++;
        }
      }
      return result;
    }

    /// <summary>
    /// A left press on a setup column header prepares a possible drag. It records the column and
    /// the position, snapshots the grid and the column, confines the cursor to the value area, and
    /// moves the selection to cell 0,0.
    /// </summary>
    private void dataGridViewTableView_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        foreach (DataGridViewColumn column in dataGridViewTableView.Columns)
        {
          if (column.Index > 1)
          {
            Rectangle cellRect = dataGridViewTableView.GetColumnDisplayRectangle(column.Index, true);
            if (cellRect.X <= e.X && cellRect.X + cellRect.Width >= e.X)
            {
              Rectangle sampleCell = dataGridViewTableView.GetCellDisplayRectangle(1, 0, true);

              // The press counts as a header press only when it lies at or above the top of the
              // first row's name cell.
              if (sampleCell.Y >= e.Y)
              {
                mouseDownColumnIndex = column.Index;
                dragStartPosition = e.Location;

                columnDragPanel = new PictureBox();
                columnDragPanel.Width = cellRect.Width;
                columnDragPanel.Height = cellRect.Height;

                wholeGridPanel = new PictureBox();
                wholeGridPanel.Width = dataGridViewTableView.Width;
                wholeGridPanel.Height = dataGridViewTableView.Height;

                Bitmap wholeImage = new Bitmap(wholeGridPanel.Width, wholeGridPanel.Height);
                Bitmap columnImage = new Bitmap(cellRect.Width, cellRect.Height);

                wholeGridPanel.Image = wholeImage;
                dataGridViewTableView.DrawToBitmap(wholeImage, new Rectangle(0, 0, dataGridViewTableView.Width, dataGridViewTableView.Height));

                // Create a new graphics context so we can draw
                using (Graphics g = Graphics.FromImage(columnImage))
                {
                  g.DrawImage(wholeImage, new Rectangle(0, 0, columnImage.Width, columnImage.Height),
                                          cellRect, System.Drawing.GraphicsUnit.Pixel);
                }

                columnDragPanel.Image = columnImage;

                // The clip rectangle starts right of the name column and runs to the grid's right
                // edge, from the header top down by the grid's height.
                Cursor.Clip = dataGridViewTableView.RectangleToScreen(new Rectangle(
                    sampleCell.X + sampleCell.Width,
                    sampleCell.Y - dataGridViewTableView.ColumnHeadersHeight,
                    dataGridViewTableView.ClientRectangle.Width - (sampleCell.X + sampleCell.Width),
                    dataGridViewTableView.Height));

                dataGridViewTableView.ClearSelection();
                dataGridViewTableView.Rows[0].Cells[0].Selected = true;

                break;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Releasing over the pressed column without an overlay activates that setup. Releasing over
    /// another column moves the dragged setup to that column's display index minus 2. Cleanup
    /// follows whenever a press was recorded.
    /// </summary>
    private void dataGridViewTableView_MouseUp(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        if (mouseDownColumnIndex != -1)
        {
          foreach (DataGridViewColumn column in dataGridViewTableView.Columns)
          {
            Rectangle cellRect = dataGridViewTableView.GetColumnDisplayRectangle(column.Index, true);

            if (column.Index == mouseDownColumnIndex)
            {
              // wholeGridPanel is in the grid's controls only after MouseMove has started a visual
              // drag, so a plain click passes this test.
              if ((column.Tag != null) && ((wholeGridPanel == null) || !dataGridViewTableView.Controls.Contains(wholeGridPanel)))
                ReadSetupManager.ChangeActiveSetup((column.Tag as SetupTree).Id, this);
            }
            else if (cellRect.X <= e.X && cellRect.X + cellRect.Width >= e.X)
            {
              int dragSetupId = (dataGridViewTableView.Columns[mouseDownColumnIndex].Tag as SetupTree).Id;
              int dropIndex = column.DisplayIndex - 2;

              // Drops at or beyond the first free slot are ignored. With slots 0 to 2 used, the
              // first free slot is 3, so a drop on display index 6 gives 4 and nothing moves.
              if (GetNextAvailableSetupId() >= 0 && dropIndex >= GetNextAvailableSetupId())
              {
                break;
              }

              dataGridViewTableView.ClearSelection();
              mManager.TransmitMoveReadSetup(dragSetupId, dropIndex, mManager.SetupContainer);
              break;
            }
          }
          CleanUpColumnDragDropObjects();
        }
      }
    }

    /// <summary>
    /// Losing mouse capture while the left button is down abandons the drag.
    /// </summary>
    private void dataGridViewTableView_MouseCaptureChanged(object sender, EventArgs e)
    {
      if (MouseButtons == MouseButtons.Left)
        CleanUpColumnDragDropObjects();
    }

    /// <summary>
    /// Returns to the idle state. It removes the overlay images, releases the cursor clip, and
    /// resets the press index and the start point.
    /// </summary>
    private void CleanUpColumnDragDropObjects()
    {
      if (wholeGridPanel != null)
      {
        if (columnDragPanel != null)
        {
          if (wholeGridPanel.Controls.Contains(columnDragPanel))
            wholeGridPanel.Controls.Remove(columnDragPanel);
          columnDragPanel = null;
        }
        if (dataGridViewTableView.Controls.Contains(wholeGridPanel))
          dataGridViewTableView.Controls.Remove(wholeGridPanel);
        wholeGridPanel = null;
      }
      mouseDownColumnIndex = -1;
      Cursor.Clip = Rectangle.Empty;
      dragStartPosition = System.Drawing.Point.Empty;
    }

    /// <summary>
    /// Acts only while the grid shows the default cursor and a left header press is pending.
    /// </summary>
    private void dataGridViewTableView_MouseMove(object sender, MouseEventArgs e)
    {
      if (dataGridViewTableView.Cursor == Cursors.Default)
      {
        if (e.Button == MouseButtons.Left)
        {
          if (mouseDownColumnIndex != -1)
          {
            Point dragMovePosition = e.Location;
            if (Math.Abs(dragMovePosition.X - dragStartPosition.X) > 5)
            {
              if (dataGridViewTableView.ClientRectangle.Contains(e.Location))
              {
                // The overlay is attached the first time the cursor moves more than 5 pixels;
                // after that only the column image moves, offset by 16 pixels from the cursor.
                if (!dataGridViewTableView.Controls.Contains(wholeGridPanel))
                {
                  dataGridViewTableView.Controls.Add(wholeGridPanel);
                  wholeGridPanel.BringToFront();
                  wholeGridPanel.Controls.Add(columnDragPanel);
                  columnDragPanel.BringToFront();
                }

                columnDragPanel.Location = new Point(e.X + 16, e.Y + 16);

                for (int i = 2; i < dataGridViewTableView.Columns.Count; i++)
                {
                  Rectangle cellRect = dataGridViewTableView.GetColumnDisplayRectangle(i, true);

                  using (Graphics g = wholeGridPanel.CreateGraphics())
                  {
                    // Draws a 2 pixel highlight line at the left edge of the column under the
                    // cursor. The left edges of all other columns are invalidated so earlier lines
                    // are cleared.
                    if (cellRect.Contains(e.Location))
                    {
                      g.DrawLine(new Pen(new SolidBrush(SystemColors.Highlight), 2),
                           new Point(cellRect.Location.X, cellRect.Y + 1),
                           new Point(cellRect.Location.X, cellRect.Height - 1));
                    }
                    else
                    {
                      wholeGridPanel.Invalidate(new Rectangle(cellRect.Location.X - 1, cellRect.Y, 4, cellRect.Height));
                    }
                  }
                }
              }
            }
          }
        }
      }
    }


    /// <summary>
    /// Divides the width left after columns 0 and 1, the right margin and any vertical scrollbar
    /// evenly among the visible setup columns. The same width is set on hidden columns too. For
    /// example, width 800, fixed columns of 16 and 184, margin 3 and a 17 pixel scrollbar leave
    /// 580, so 4 visible columns get 145 each. Integer division drops any remainder.
    /// </summary>
    private void UpdateValueColumnsWidth()
    {
      if (dataGridViewTableView.Columns.Count == 0)
        return;

      VScrollBar scrollBar = null;
      foreach (System.Windows.Forms.Control c in dataGridViewTableView.Controls)
      {
        if (c is VScrollBar)
        {
          scrollBar = c as VScrollBar;
          if (scrollBar != null)
            break;
        }
      }
      int scrollBarWidth = 0;
      if (scrollBar != null)
        scrollBarWidth = scrollBar.Width;

      int totalWidth = dataGridViewTableView.Width;
      int totalAvailableWidth = totalWidth - dataGridViewTableView.Columns[0].Width - dataGridViewTableView.Columns[1].Width - dataGridViewTableView.Margin.Right - scrollBarWidth;
      int visibleCols = 0;
      for (int i = 2; i < dataGridViewTableView.Columns.Count; i++)
      {
        if (dataGridViewTableView.Columns[i].Visible)
          visibleCols++;
      }
      // With no visible setup column the widths stay unchanged, which also avoids dividing by
      // zero.
      if (visibleCols == 0)
        return;

      int newColWidth = totalAvailableWidth / visibleCols;
      for (int i = 2; i < dataGridViewTableView.Columns.Count; i++)
      {
        dataGridViewTableView.Columns[i].Width = newColWidth;
      }
    }

    private void ReadSetupsPane_Resize(object sender, EventArgs e)
    {
      UpdateValueColumnsWidth();
    }

    private void btnAddSetup_Click(object sender, EventArgs e)
    {
      AddSetupToSetups();
    }

    /// <summary>
    /// Resets every row of one value column, taking the column index as 2 plus the setup Id. It
    /// returns without a reset when the Id is negative or not below the column count.
    /// </summary>
    private void resetThisSetupToolStripMenuItem_Click(object sender, EventArgs e)
    {
      int setupId = ColumnIndexToSetupId(LastRightClickColumnHeaderIndex);
      if (setupId < 0 || setupId >= dataGridViewTableView.Columns.Count)
        return;

      int colIndex = 2 + setupId; // valueindex + offset
      ResetSection(colIndex, 0, colIndex, dataGridViewTableView.Rows.Count - 1);
    }

    #endregion field and context menu(s)

    #region Export to excel file
    /// <summary>
    /// Writes a title, a header line of setup titles, and one line per parameter row, all under the
    /// grid lock. numParams grows by the number of values exported. Any exception is logged and
    /// then rethrown.
    /// </summary>
    public void ExportTable(CsvFileBuilder writer, bool nonDefaultOnly, ref int numParams)
    {
      try
      {
        lock (this.datagridLock)
        {
          //Title
          writer.WriteLine("");
          writer.WriteLine(Resources.UIResources.GetString("ReadSetupsPaneName"));

          //Header
          writer.WriteLine("");
          int fixedColumnHeader = -1;
          string setupNameHeader = Resources.UIResources.GetString("lblNameNoColon");
          // Header titles come from the first row's cells starting at column 2. They stop at the
          // first setup whose used flag is false or missing. fixedColumnHeader ends as the last
          // included column, or -1 when none is included.
          if (dataGridViewTableView.Rows.Count > 0)
          {
            DataGridViewRow rowHeader = dataGridViewTableView.Rows[0];
            writer.Write("");
            for(int cellCount = 2; cellCount < rowHeader.Cells.Count; cellCount++)
            {
              DataGridViewCell cell = rowHeader.Cells[cellCount];
              int index = cellCount - 2;
              bool isSetupUsed = index < setupUsedParameters.Count ? setupUsedParameters[index].Value : false;
              if (!isSetupUsed)
                break;

              fixedColumnHeader = cellCount;
              writer.AppendField(cell.Value.ToString());
            }
            writer.WriteLine("");
          }

          //Parameters
          Stack<string> stack = new Stack<string>(10);
          foreach (DataGridViewRow row in dataGridViewTableView.Rows)
          {
            bool thereAreParam = false;
            List<string> list = new List<string>();
            string nameHeader = "";
            TableViewNode node = (row.Cells.Count > 1) ? (row.Cells[1].Tag as TableViewNode) : null;
            if (node == null)
              continue;

            // The stack holds the names along the path from the top level. Popping until its depth
            // equals the node's level and then pushing the name gives the joined path, so nodes at
            // levels 0, 1 and 2 named A, B and C give A/B/C.
            while (node.Level != stack.Count)
            {
              stack.Pop();
            }

            stack.Push(node.Name);
            string[] arr = stack.ToArray();
            Array.Reverse(arr);
            nameHeader = string.Join("/", arr);
            // The setup name row is left out of the export.
            if (nameHeader.CompareTo(setupNameHeader) != 0)
            {
              int parameterCount = 0;
              // Scans the cells up to the last used setup column. A name cell whose node has no
              // name drops the row. A value whose Export returns null writes the not-available
              // text without being counted.
              for (int cellCount = 0; cellCount <= fixedColumnHeader; cellCount++)
              {
                DataGridViewCell cell = row.Cells[cellCount];
                TableViewNode nodeCell = (cell != null && cell.Visible && (cell.Tag != null)) ? cell.Tag as TableViewNode : null;
                if (nodeCell != null)
                {
                  if(cellCount == 1)
                  {
                    if (nodeCell.Name == null)
                    {
                      thereAreParam = false;
                      break;
                    }
                    string name = nodeCell.Name;
                  }
                  else if (cellCount >= 2)
                  {
                    string value = nodeCell.Export(nonDefaultOnly);
                    if (value == null)
                    {
                      list.Add(Cognex.GalnoRia.DataMan.Resources.DataManResources.SysNotAvailable);
                      continue;
                    }
                    parameterCount++;
                    list.Add(value);
                    thereAreParam = true;
                  }
                }
              }

              //Adding row with its values
              if (thereAreParam)
              {
                // A row is written only when at least one value was exported, and its counted
                // values are added to numParams.
                numParams += parameterCount;
                writer.Write(nameHeader);
                for (int valuecount = 0; valuecount < list.Count; valuecount++)
                  writer.Write(list[valuecount]);
                writer.WriteLine("");
              }
            }
          }
        }
        // Ends the section with a blank line after the last row.
        writer.WriteLine("");
      }
      catch (Exception e)
      { Debug.print(this, 3, e); throw; }
    }

    #endregion
  }
}
