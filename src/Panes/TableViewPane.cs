/*
 * Shows the table-view parameter nodes of mManager.TableViewCollection as an indented three-column
 * grid, and writes the same nodes to a CSV export. Init builds the columns on its first call. It
 * then walks the collection, tracks a nesting level from the header nodes, indents each name cell
 * by that level and adds the visible rows. SetLanguage re-translates column headers 1 and 2 by
 * index, so those columns must already exist. ExportTable walks the same collection but keeps a
 * stack of header names as a path prefix, then appends the chosen scripts. A context menu offers
 * one of two reset actions, picked by where the last right click landed.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    using Cognex.GalnoRia.DataMan.Business;
    using Cognex.GalnoRia.DataMan.DataObjects;
    using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
    using Cognex.GalnoRia.DataMan.UI.Resources;
    using Cognex.GalnoRia.DataMan.UIBase;
    using Cognex.GalnoRia.DataMan.Utils;

    /// <summary>
    /// Adds only the reset context menu and its two items; the grid, the group box, the split
    /// container, mManager and the indent value are used here but not declared in this class.
    /// </summary>
    public class TableViewPane : TableViewBase
    {
        /// <summary>
        /// Owns the context menu created in InitializeComponent, so Dispose releases the menu
        /// through this container.
        /// </summary>
        private IContainer components;
        private ContextMenuStrip contextMenuStripReset;
        private ToolStripMenuItem resetSetupToolStripMenuItem;
        private ToolStripMenuItem resetToolStripMenuItem;

        /// <summary>
        /// InitializeComponent runs first because SetLanguage and Init later reach the menu items
        /// it creates.
        /// </summary>
        public TableViewPane(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
            : base(mainGuiManager, readSetupManager)
        {
            this.InitializeComponent();
            Text = TitleText = UIResources.GetString("TableViewPaneName");
            Name = UIResources.GetString("TableViewPaneNameEnglish");
        }

        public override void SetLanguage()
        {
            base.SetLanguage();

            Text = TitleText = UIResources.GetString("TableViewPaneName");
            this.groupBoxStartingSetup.Text = UIResources.GetString("gbStartingSetup");
            this.labelStartSetup.Text = UIResources.GetString("rbReadSetupNo");
            this.labelReadSetupLastSuccessfulDecode.Text = UIResources.GetString("rbReadSetupLastSuccDecode");
            // Column 0 is the 16-pixel expand image column with an empty header, so only columns 1
            // and 2 need new header text.
            this.dataGridViewTableView.Columns[1].HeaderText
                = UIResources.GetString("hdrParameter");
            dataGridViewTableView.Columns[2].HeaderText
                = UIResources.GetString("hdrValue");
            resetToolStripMenuItem.Text = UIResources.GetString("resetTableViewItemsMenuText");
            resetSetupToolStripMenuItem.Text = UIResources.GetString("resetValuesMenuText");

            // Reformats every row so that row styling follows the language change.
            this.SetRowFormatAllRows();
        }       

        /// <summary>
        /// numParams is passed by ref, so a caller can add up counts over several exports; it grows
        /// by one for each parameter line and each script block written.
        /// </summary>
        public void ExportTable(CsvFileBuilder writer, ScriptContainer scripts, 
                               Cognex.GalnoRia.DataMan.DataObjects.Parameters.ScriptType[] scriptsToExport,
                               bool nonDefaultOnly, ref int numParams)
        {
            PublicDeviceInfoCollection parameters;
            PublicDeviceInfoCollection.GetInfo(mManager, false, out parameters);
            try
            {               
                // Any exception below is logged and passed on, so the caller saves no partial
                // export.
                parameters.Export(writer);
                
                // Write Table View content
                writer.WriteLine("");
                writer.WriteLine(UIResources.GetString("TableViewPaneName"));
                writer.WriteLine("");

                // Stack of header names above the current node, used as the CSV path prefix.
                List<string> path = new List<string>();
    
                foreach (TableViewNode node in mManager.TableViewCollection)
                {
                    if (node is TableViewHeaderNode)
                    {
                        TableViewHeaderNode headerNode = node as TableViewHeaderNode;
                        // Pops names until the stack depth equals the header's Level. With path
                        // [A, B], a header C at Level 1 pops B and then pushes C, giving [A, C]. A
                        // LevelShift header only trims the stack and pushes nothing.
                        while (headerNode.Level < path.Count)
                        {
                            path.RemoveAt(path.Count - 1);
                        }

                        if (!headerNode.LevelShift)
                        {
                            path.Add(headerNode.Name);
                        }
                    }
                    else
                    {
                        // A null result means nothing is written for this node and it is not
                        // counted.
                        string content = node.Export(nonDefaultOnly);
                        if (content != null)
                        {
                            numParams++;
                            StringBuilder pathString = new StringBuilder();

                            foreach (string s in path)
                            {
                                pathString.Append(s + "/");
                            }
                            pathString.Append(node.Name);

                            // Write and then WriteLine keep the path and the content on one line.
                            // With path [A, C] and node X the prefix is "A/C/X".
                            writer.Write(pathString.ToString());
                            writer.WriteLine(content);
                        }
                    }
                }

                // Only script types that have a default script are considered. A missing script
                // counts as "", so with nonDefaultOnly an empty default paired with a missing
                // script is skipped.
                if (scripts != null) 
                {
                    foreach (Cognex.GalnoRia.DataMan.DataObjects.Parameters.ScriptType type in scriptsToExport)
                    {                    
                        string def = scripts.GetDefaultScript(type);
                        if (def != null)
                        {
                            string script = scripts.GetScript(type);
                            if (script == null)
                            {
                                script = "";
                            }

                            if ((script != def) || !nonDefaultOnly)
                            {
                                numParams++;
                                writer.WriteLine("");
                                writer.WriteLine(ScriptContainer.GetTranslatedScriptName(type));
                                writer.WriteLine(script);
                            }
                        }
                    }
                }
                writer.WriteLine("");
            }
            catch (Exception ex)
            {
                // Logs at level 3, and the bare throw keeps the original stack trace for the
                // caller.
                Debug.print(this, 3, ex);
                throw;
            }
        }

        public override void Init()
        {
            this.mContentParameters.Clear();
            splitContainer.Panel1Collapsed = true;
            tableViewNodes = mManager.TableViewCollection;

            this.dataGridViewTableView.UseAutoCellResize = true;
            this.dataGridViewTableView.ContextMenuStrip = contextMenuStripReset;
            // Each handler is removed before it is added, so repeated Init calls leave exactly one
            // subscription.
            this.contextMenuStripReset.Opening -= new CancelEventHandler(this.contextMenuStripReset_Opening);
            this.contextMenuStripReset.Opening += new CancelEventHandler(this.contextMenuStripReset_Opening);
            this.resetToolStripMenuItem.Click -= new EventHandler(this.resetToolStripMenuItem_Click);
            this.resetToolStripMenuItem.Click += new EventHandler(this.resetToolStripMenuItem_Click);
            this.resetSetupToolStripMenuItem.Click -= new EventHandler(this.resetSetupToolStripMenuItem_Click);
            this.resetSetupToolStripMenuItem.Click += new EventHandler(this.resetSetupToolStripMenuItem_Click);

            // Columns are built only on the first Init. Later calls just point the value column's
            // Tag at the current setup.
            if (this.dataGridViewTableView.Columns.Count == 0)
            {
                DataGridViewImageColumn imageCell = new DataGridViewImageColumn();
                imageCell.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                imageCell.ReadOnly = true;
                imageCell.Width = 16;
                imageCell.Name = "Expand";
                imageCell.HeaderText = "";
                imageCell.Resizable = DataGridViewTriState.False;
                imageCell.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.dataGridViewTableView.Columns.Add(imageCell);

                DataGridViewColumn textCell = new DataGridViewTextBoxColumn();
                textCell.ReadOnly = true;
                textCell.SortMode = DataGridViewColumnSortMode.NotSortable;
                textCell.HeaderText = UIResources.GetString("hdrParameter");
                textCell.ReadOnly = true;
                this.dataGridViewTableView.Columns.Add(textCell);

                DataGridViewColumn valueCell = new DataGridViewTextBoxColumn();
                valueCell.SortMode = DataGridViewColumnSortMode.NotSortable;
                valueCell.HeaderText = UIResources.GetString("hdrValue");
                valueCell.Tag = mManager.CurrentSetup;
                valueCell.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                this.dataGridViewTableView.Columns.Add(valueCell);
            }
            else
            {
                dataGridViewTableView.Columns[2].Tag = mManager.CurrentSetup;
            }

            // Rows are rebuilt from scratch on each call, and lastSelection is cleared because the
            // old rows are gone.
            this.dataGridViewTableView.Rows.Clear();
            lastSelection = null;
            int level = 0;

            foreach (TableViewNode node in mManager.TableViewCollection)
            {
                // Non-header nodes take the running level. A header sits at its own Level and sets
                // the level for the nodes after it: the next level down, or the same level when
                // LevelShift is set. Example: a plain header at Level 0 gives 0 for itself and 1
                // for the nodes below it. A LevelShift header at Level 2 gives 2 for itself and
                // for the nodes below it.
                int curLevel = level;

                if (node is TableViewHeaderNode)
                {
                    TableViewHeaderNode headerNode = node as TableViewHeaderNode;
                    if (headerNode.LevelShift)
                    {
                        level = headerNode.Level;
                    }
                    else
                    {
                        level = headerNode.Level + 1;           
                    }
                    curLevel = headerNode.Level;
                }
                node.Level = curLevel;

                DataGridViewRow row = CreateDataGridViewRow(node);
                DataGridViewCell cell = row.Cells[1];
                Padding pm = cell.Style.Padding;
                // Adds curLevel * indent to the existing left padding of the name cell; at level 2
                // that is two indents.
                pm.Left = pm.Left + (curLevel * indent);
                cell.Style.Padding = pm;
                // Rows with fewer than three cells are not added, except plain headers, and
                // LevelShift headers never are. Their level changes still apply to the nodes that
                // follow.
                if (row.Cells.Count == 3 || 
                    (node is TableViewHeaderNode && !node.LevelShift))
                {
                    this.dataGridViewTableView.Rows.Add(row);
                }
            }

            dataGridViewTableView.SelectionChanged -= new EventHandler(this.dataGridViewTableView_SelectionChanged);
            dataGridViewTableView.SelectionChanged += new EventHandler(this.dataGridViewTableView_SelectionChanged);

            // These run after all rows exist, because each one works on the filled grid.
            CollectDependentParams();

            SetRowFormatAllRows();
            
            CollapseExpandAll(true, true);
        }

        /// <summary>
        /// Clears only the rows. Columns and handlers stay, so the next Init reuses them.
        /// </summary>
        public override void UnInit()
        {
            this.dataGridViewTableView.Rows.Clear();            
        }

        protected override DataGridViewAutoSizeColumnsMode RecommendedAutoSizeColumnMode()
        {
            return DataGridViewAutoSizeColumnsMode.Fill;
        }

        private void resetSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes 2 and 0, then 2 and RowCount - 1, so the range reaches the last row; an empty
            // grid gives -1 as the last index.
            ResetSection(2, 0, 2, dataGridViewTableView.RowCount - 1);
        }

        protected void contextMenuStripReset_Opening(object sender, CancelEventArgs e)
        {
            // Takes the setup container lock before the grid lock while it reads the last
            // right-click position.
            lock (SetupToolBusinessLayer.SetupContainerLockObject)
            {
                lock (datagridLock)
                {
                    bool headerHit = LastRightClickIsColumnHeader;
                    bool cellHit = LastRightClickIsNameOrValueCell;
                    // The menu does not open unless the right click hit a column header or a name
                    // or value cell. A header hit shows only the reset-setup item, and a cell hit
                    // shows only the reset-values item.
                    if (!(headerHit || cellHit))
                    {
                        e.Cancel = true;
                        return;
                    }
                    resetSetupToolStripMenuItem.Visible = headerHit;
                    resetToolStripMenuItem.Visible = cellHit;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container exists only after InitializeComponent, so it is checked for
            // null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the context menu to the layout taken over from the base pane. The inherited
        /// controls have layout suspended around the changes and resumed at the end, and the menu
        /// icons are loaded from this class's resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TableViewPane));
            this.contextMenuStripReset = new ContextMenuStrip(this.components);
            this.resetToolStripMenuItem = new ToolStripMenuItem();
            this.resetSetupToolStripMenuItem = new ToolStripMenuItem();
            this.groupBoxStartingSetup.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDownStartSetup)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.contextMenuStripReset.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxStartingSetup
            // 
            this.groupBoxStartingSetup.Location = new Point(495, 0);
            // 
            // splitContainer
            // 
            this.splitContainer.Size = new Size(745, 669);
            // 
            // contextMenuStripReset
            // 
            this.contextMenuStripReset.Items.AddRange(new ToolStripItem[] {
                this.resetToolStripMenuItem,
                this.resetSetupToolStripMenuItem});
            this.contextMenuStripReset.Name = "contextMenuStripReset";
            this.contextMenuStripReset.ShowImageMargin = false;
            this.contextMenuStripReset.Size = new Size(128, 70);
            // 
            // resetToolStripMenuItem
            // 
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            this.resetToolStripMenuItem.Size = new Size(127, 22);
            this.resetToolStripMenuItem.Text = "reset values";
            // 
            // resetSetupToolStripMenuItem
            // 
            this.resetSetupToolStripMenuItem.Name = "resetSetupToolStripMenuItem";
            this.resetSetupToolStripMenuItem.Size = new Size(127, 22);
            this.resetSetupToolStripMenuItem.Text = "reset setup";
            // 
            // TableViewPane
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.MenuItemIcon = ((Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "TableViewPane";
            this.Size = new Size(745, 701);
            this.Controls.SetChildIndex(this.splitContainer, 0);
            this.groupBoxStartingSetup.ResumeLayout(false);
            this.groupBoxStartingSetup.PerformLayout();
            ((ISupportInitialize)(this.numericUpDownStartSetup)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.contextMenuStripReset.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
