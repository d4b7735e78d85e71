/*
 * Shows a device's setup parameters as a collapsible tree inside a DataGridView and is the shared
 * base for the table panes. Each row comes from a TableViewNode: column 0 holds a plus, minus or
 * blank image, column 1 the name, and later columns one value per setup. Expanding, collapsing and
 * filtering all walk the rows in order and use each node's Level to find a section's end. A
 * "Starting Setup" group above the grid mirrors three parameters through radio buttons and a
 * numeric box. Right-click hit tests are stored and later turned into a cell rectangle whose nodes
 * are reset to their defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UI.Properties;
using System.Drawing.Printing;
using dbAutoTrack.PDFWriter;

namespace Cognex.GalnoRia.DataMan.UI.Panes {
    /// <summary>
    /// Derived panes supply the grid columns and rows, usually by overriding Init; this class
    /// supplies row construction, tree navigation, filtering, clipboard handling and reset.
    /// </summary>
    public class TableViewBase : PaneBase {
        protected const int VALUE_COLUMN_MINIMUM_WIDTH = 80;
        /// <summary>
        /// Owns the tooltip component, so Dispose frees it along with this container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Fixed column positions: 0 holds the expand image, 1 the name and 2 the first value. In
        /// multi-setup views each further setup's value column follows at 2 plus n.
        /// </summary>
        public enum Column {
            colIndexExpCol = 0,
            colIndexName = 1,
            colIndexFirstValue = 2
        }
        protected System.Windows.Forms.Panel panelBack;
        protected System.Windows.Forms.GroupBox groupBoxStartingSetup;
        protected System.Windows.Forms.NumericUpDown numericUpDownStartSetup;
        protected System.Windows.Forms.RadioButton radioButtonReadSetupLastSuccessfulDecode;
        protected System.Windows.Forms.RadioButton radioButtonStartSetup;
        protected System.Windows.Forms.Label labelStartSetup;
        protected System.Windows.Forms.Label labelReadSetupLastSuccessfulDecode;
        /// <summary>
        /// Panel1 is fixed at 70 pixels and holds the Starting Setup group. Panel2 holds the grid,
        /// whose top 30 pixels of padding leave room for the filter toolbar.
        /// </summary>
        protected System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.Panel panelGridView;
        private System.Windows.Forms.Button buttonCollapseAll;
        private System.Windows.Forms.Label labelFilter;
        private System.Windows.Forms.TextBox textBoxFilter;
        private System.Windows.Forms.Button buttonUnCollapseAll;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.Button buttonClear;
        private ToolTip toolTipTableView;
        protected Cognex.GalnoRia.DataMan.UIBase.Controls.DataGridViewForTableView dataGridViewTableView;
        private TableLayoutPanel tableLayoutPanel1;


        /// <summary>
        /// Monitor guarding changes to grid rows and cells. Locked methods take it alone or inside
        /// SetupToolBusinessLayer.SetupContainerLockObject. Because C# locks are reentrant on the
        /// same thread, nested calls such as FilterRows into ExpandCollapseSection do not block
        /// themselves.
        /// </summary>
        protected Object datagridLock = new Object();
        /// <summary>
        /// Set only through the Manager property; stays null until a manager is assigned, and many
        /// methods dereference it without a check.
        /// </summary>
        protected ManagerBase mManager;
        /// <summary>
        /// A rectangle of grid cells with inclusive bounds. For example (2,5,2,5) is one cell,
        /// while (2,5,4,5) spans three value columns and so counts as multiple.
        /// </summary>
        public class GridSelection {
            public string SelectionName = null;
            public bool IsMultipleCellSelection {
                get {
                    return ColLast > ColFirst || RowLast > RowFirst;
                }
            }
            public int ColFirst;
            public int RowFirst;
            public int ColLast;
            public int RowLast;
            /// <summary>
            /// GetClickedGridSelection sets this to true only when the name came from a value cell
            /// rather than from the name cell.
            /// </summary>
            public bool UniqueNamesFoundForCells;
            public GridSelection(int colFirst, int rowFirst, int colLast, int rowLast, string selectionName, bool uniqueNamesFoundForCells) {
                ColFirst = colFirst;
                RowFirst = rowFirst;
                ColLast = colLast;
                RowLast = rowLast;
                SelectionName = selectionName;
                UniqueNamesFoundForCells = uniqueNamesFoundForCells;
            }
        }
        protected IReadSetupManager ReadSetupManager;

        protected Font font;
        protected Font fontBold;
        /// <summary>
        /// Twice the rounded font size; for example an 8.25 point font rounds to 8 and gives 16.
        /// </summary>
        protected int indent;
        /// <summary>
        /// The last current cell that was not a header in a value column;
        /// dataGridViewTableView_SelectionChanged moves the selection back here.
        /// </summary>
        protected DataGridViewCell lastSelection = null;
        /// <summary>
        /// Inverse dependency map built by CollectDependentParams. Each key is a parameter that
        /// appears in other parameters' Show or State expressions, and its list holds those
        /// dependent parameters.
        /// </summary>
        protected Dictionary<ContentParameter, List<ContentParameter>> parametersAffectedByParameter;
        protected BooleanParameter lastSuccessfulDecodeParameter;
        protected IntegerParameter startSetupParameter;
        protected EnumerationParameter triggerTypeParameter;
        protected List<TableViewNode> tableViewNodes;
        protected string lastSuccessfulDecodePathId = "/Setup control/Last successful decode";
        protected string startSetupPathId = "/Setup control/Start setup";
        protected string triggerTypePathId = "/Communication/Interfaces/Input/Operation mode";



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Managed components are released only on an explicit dispose, not from the finalizer
            // path.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableViewBase));
            this.groupBoxStartingSetup = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.numericUpDownStartSetup = new System.Windows.Forms.NumericUpDown();
            this.radioButtonStartSetup = new System.Windows.Forms.RadioButton();
            this.radioButtonReadSetupLastSuccessfulDecode = new System.Windows.Forms.RadioButton();
            this.labelStartSetup = new System.Windows.Forms.Label();
            this.labelReadSetupLastSuccessfulDecode = new System.Windows.Forms.Label();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.panelGridView = new System.Windows.Forms.Panel();
            this.buttonApply = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonUnCollapseAll = new System.Windows.Forms.Button();
            this.textBoxFilter = new System.Windows.Forms.TextBox();
            this.buttonCollapseAll = new System.Windows.Forms.Button();
            this.labelFilter = new System.Windows.Forms.Label();
            this.toolTipTableView = new System.Windows.Forms.ToolTip(this.components);
            this.dataGridViewTableView = new Cognex.GalnoRia.DataMan.UIBase.Controls.DataGridViewForTableView();
            this.groupBoxStartingSetup.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartSetup)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelGridView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTableView)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxStartingSetup
            // 
            this.groupBoxStartingSetup.Controls.Add(this.tableLayoutPanel1);
            this.groupBoxStartingSetup.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBoxStartingSetup.Location = new System.Drawing.Point(174, 0);
            this.groupBoxStartingSetup.Name = "groupBoxStartingSetup";
            this.groupBoxStartingSetup.Size = new System.Drawing.Size(250, 70);
            this.groupBoxStartingSetup.TabIndex = 0;
            this.groupBoxStartingSetup.TabStop = false;
            this.groupBoxStartingSetup.Text = "Starting Setup";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.numericUpDownStartSetup, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.radioButtonStartSetup, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.radioButtonReadSetupLastSuccessfulDecode, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelStartSetup, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelReadSetupLastSuccessfulDecode, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(244, 51);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // numericUpDownStartSetup
            // 
            this.numericUpDownStartSetup.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.numericUpDownStartSetup.Location = new System.Drawing.Point(194, 3);
            this.numericUpDownStartSetup.Name = "numericUpDownStartSetup";
            this.numericUpDownStartSetup.Size = new System.Drawing.Size(47, 20);
            this.numericUpDownStartSetup.TabIndex = 2;
            this.numericUpDownStartSetup.ValueChanged += new System.EventHandler(this.numericUpDownStartSetup_ValueChanged);
            // 
            // radioButtonStartSetup
            // 
            this.radioButtonStartSetup.AutoSize = true;
            this.radioButtonStartSetup.Location = new System.Drawing.Point(3, 3);
            this.radioButtonStartSetup.Name = "radioButtonStartSetup";
            this.radioButtonStartSetup.Size = new System.Drawing.Size(14, 13);
            this.radioButtonStartSetup.TabIndex = 0;
            this.radioButtonStartSetup.UseVisualStyleBackColor = true;
            this.radioButtonStartSetup.CheckedChanged += new System.EventHandler(this.radioButtonStartSetup_CheckedChanged);
            // 
            // radioButtonReadSetupLastSuccessfulDecode
            // 
            this.radioButtonReadSetupLastSuccessfulDecode.AutoSize = true;
            this.radioButtonReadSetupLastSuccessfulDecode.Location = new System.Drawing.Point(3, 28);
            this.radioButtonReadSetupLastSuccessfulDecode.Name = "radioButtonReadSetupLastSuccessfulDecode";
            this.radioButtonReadSetupLastSuccessfulDecode.Size = new System.Drawing.Size(14, 13);
            this.radioButtonReadSetupLastSuccessfulDecode.TabIndex = 1;
            this.radioButtonReadSetupLastSuccessfulDecode.UseVisualStyleBackColor = true;
            this.radioButtonReadSetupLastSuccessfulDecode.CheckedChanged += new System.EventHandler(this.radioButtonReadSetupLastSuccessfulDecode_CheckedChanged);
            // 
            // labelStartSetup
            // 
            this.labelStartSetup.AutoSize = true;
            this.labelStartSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelStartSetup.Location = new System.Drawing.Point(23, 0);
            this.labelStartSetup.Name = "labelStartSetup";
            this.labelStartSetup.Size = new System.Drawing.Size(115, 25);
            this.labelStartSetup.TabIndex = 3;
            this.labelStartSetup.Text = "setup";
            this.labelStartSetup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelStartSetup.Click += new System.EventHandler(this.labelStartSetup_Click);
            // 
            // labelReadSetupLastSuccessfulDecode
            // 
            this.labelReadSetupLastSuccessfulDecode.AutoSize = true;
            this.labelReadSetupLastSuccessfulDecode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelReadSetupLastSuccessfulDecode.Location = new System.Drawing.Point(23, 25);
            this.labelReadSetupLastSuccessfulDecode.Name = "labelReadSetupLastSuccessfulDecode";
            this.labelReadSetupLastSuccessfulDecode.Size = new System.Drawing.Size(115, 26);
            this.labelReadSetupLastSuccessfulDecode.TabIndex = 4;
            this.labelReadSetupLastSuccessfulDecode.Text = "last successful decode";
            this.labelReadSetupLastSuccessfulDecode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelReadSetupLastSuccessfulDecode.Click += new System.EventHandler(this.labelReadSetupLastSuccessfulDecode_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.IsSplitterFixed = true;
            this.splitContainer.Location = new System.Drawing.Point(0, 32);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.groupBoxStartingSetup);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.panelGridView);
            this.splitContainer.Size = new System.Drawing.Size(424, 392);
            this.splitContainer.SplitterDistance = 70;
            this.splitContainer.TabIndex = 4;
            // 
            // panelGridView
            // 
            this.panelGridView.Controls.Add(this.buttonApply);
            this.panelGridView.Controls.Add(this.buttonClear);
            this.panelGridView.Controls.Add(this.buttonUnCollapseAll);
            this.panelGridView.Controls.Add(this.textBoxFilter);
            this.panelGridView.Controls.Add(this.buttonCollapseAll);
            this.panelGridView.Controls.Add(this.labelFilter);
            this.panelGridView.Controls.Add(this.dataGridViewTableView);
            this.panelGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGridView.Location = new System.Drawing.Point(0, 0);
            this.panelGridView.Name = "panelGridView";
            this.panelGridView.Padding = new System.Windows.Forms.Padding(0, 30, 0, 0);
            this.panelGridView.Size = new System.Drawing.Size(424, 318);
            this.panelGridView.TabIndex = 4;
            // 
            // buttonApply
            // 
            this.buttonApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonApply.Image = global::Cognex.GalnoRia.DataMan.UI.Properties.Resources.Tab_Check;
            this.buttonApply.Location = new System.Drawing.Point(366, 4);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(23, 23);
            this.buttonApply.TabIndex = 9;
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClear.Image = global::Cognex.GalnoRia.DataMan.UI.Properties.Resources.Tab_X;
            this.buttonClear.Location = new System.Drawing.Point(395, 4);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(23, 23);
            this.buttonClear.TabIndex = 8;
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonUnCollapseAll
            // 
            this.buttonUnCollapseAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonUnCollapseAll.Image")));
            this.buttonUnCollapseAll.Location = new System.Drawing.Point(4, 4);
            this.buttonUnCollapseAll.Name = "buttonUnCollapseAll";
            this.buttonUnCollapseAll.Size = new System.Drawing.Size(23, 23);
            this.buttonUnCollapseAll.TabIndex = 7;
            this.buttonUnCollapseAll.UseVisualStyleBackColor = true;
            this.buttonUnCollapseAll.Click += new System.EventHandler(this.buttonCollapseUncollapseAll_Click);
            // 
            // textBoxFilter
            // 
            this.textBoxFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFilter.Location = new System.Drawing.Point(133, 6);
            this.textBoxFilter.Name = "textBoxFilter";
            this.textBoxFilter.Size = new System.Drawing.Size(227, 20);
            this.textBoxFilter.TabIndex = 6;
            this.textBoxFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxFilter_KeyDown);
            // 
            // buttonCollapseAll
            // 
            this.buttonCollapseAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonCollapseAll.Image")));
            this.buttonCollapseAll.Location = new System.Drawing.Point(33, 4);
            this.buttonCollapseAll.Name = "buttonCollapseAll";
            this.buttonCollapseAll.Size = new System.Drawing.Size(23, 23);
            this.buttonCollapseAll.TabIndex = 5;
            this.buttonCollapseAll.UseVisualStyleBackColor = true;
            this.buttonCollapseAll.Click += new System.EventHandler(this.buttonCollapseUncollapseAll_Click);
            // 
            // labelFilter
            // 
            this.labelFilter.Location = new System.Drawing.Point(62, 9);
            this.labelFilter.Name = "labelFilter";
            this.labelFilter.Size = new System.Drawing.Size(65, 13);
            this.labelFilter.TabIndex = 4;
            this.labelFilter.Text = "Filter:";
            this.labelFilter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dataGridViewTableView
            // 
            this.dataGridViewTableView.AllowUserToAddRows = false;
            this.dataGridViewTableView.AllowUserToDeleteRows = false;
            this.dataGridViewTableView.AllowUserToResizeRows = false;
            this.dataGridViewTableView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTableView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewTableView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewTableView.EnableHeadersVisualStyles = false;
            this.dataGridViewTableView.Location = new System.Drawing.Point(0, 30);
            this.dataGridViewTableView.MultiSelect = false;
            this.dataGridViewTableView.Name = "dataGridViewTableView";
            this.dataGridViewTableView.RowHeadersVisible = false;
            this.dataGridViewTableView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewTableView.Size = new System.Drawing.Size(424, 288);
            this.dataGridViewTableView.TabIndex = 3;
            this.dataGridViewTableView.UseAutoCellResize = false;
            this.dataGridViewTableView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewTableView_CellMouseClick);
            this.dataGridViewTableView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewTableView_CellMouseDown);
            this.dataGridViewTableView.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewTableView_CurrentCellDirtyStateChanged);
            this.dataGridViewTableView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewTableView_DataError);
            // 
            // TableViewBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Name = "TableViewBase";
            this.Controls.SetChildIndex(this.splitContainer, 0);
            this.groupBoxStartingSetup.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartSetup)).EndInit();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelGridView.ResumeLayout(false);
            this.panelGridView.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTableView)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion


        /// <summary>
        /// Read once in the constructor. Because it is called from the base constructor, an
        /// override runs before the derived constructor body and cannot rely on state that body
        /// sets. The base returns None, which leaves column widths to the code that creates the
        /// columns.
        /// </summary>
        protected virtual DataGridViewAutoSizeColumnsMode RecommendedAutoSizeColumnMode() {
            return DataGridViewAutoSizeColumnsMode.None;
        }

        public TableViewBase(IMainGuiManager mainGuiManager, IReadSetupManager readSetupManager)
            : base(mainGuiManager) {
            // The designer controls must exist before anything below touches
            // dataGridViewTableView.
            InitializeComponent();

            ReadSetupManager = readSetupManager;
            CellFont.SetCellFont(dataGridViewTableView.Font);
            font = dataGridViewTableView.Font;
            fontBold = new Font(font, FontStyle.Bold);
            // The indent tracks the grid's initial font and is not recomputed in
            // dataGridViewTableView_FontChanged.
            indent = 2 * (int)Math.Round(font.Size);

            dataGridViewTableView.AutoSizeColumnsMode = RecommendedAutoSizeColumnMode();
            dataGridViewTableView.FontChanged += new EventHandler(dataGridViewTableView_FontChanged);

            // Starts with a hit test of type None, so every LastRightClick property reports -1 or
            // false until the first right-click.
            LastRightClickInfoReset();
        }

        /// <summary>
        /// Keeps CellFont in step with the grid whenever the grid's font changes after
        /// construction.
        /// </summary>
        private void dataGridViewTableView_FontChanged(object sender, EventArgs e) {
            CellFont.SetCellFont(dataGridViewTableView.Font);
        }

        #region Manager
        /// <summary>
        /// Assigning a manager stores it and calls Init only when it already has a SetupContainer.
        /// Assigning null calls UnInit and clears the field, but only if a manager was set.
        /// Replacing one manager with another goes straight to Init, and UnInit runs only on
        /// assignment of null.
        /// </summary>
        public override ManagerBase Manager {
            get {
                return mManager;
            }
            set {
                if (value != null) {
                    mManager = value;
                    if (mManager.SetupContainer != null) {
                        Init();
                    }
                }
                else if (mManager != null) {
                    // UnInit runs while mManager is still set, so overrides can still reach it.
                    UnInit();
                    mManager = null;
                }
            }
        }
        #endregion /* Manager */

        [
            Browsable(true),
            Category("Layout"),
            Description("This is the dockstyle that the dialog was designed to have")
        ]
        public override DockStyle RecommendedDockStyle {
            get {
                return DockStyle.Fill;
            }
        }

        #region Init
        /// <summary>
        /// Empty hook that Manager calls once a manager with a SetupContainer is available; derived
        /// panes fill the grid here.
        /// </summary>
        public virtual void Init() {
        }
        #endregion

        #region Uninit
        /// <summary>
        /// An override that does not call the base method skips UnInitPaneBase.
        /// </summary>
        public virtual void UnInit() {
            UnInitPaneBase();
        }
        #endregion /* UnInit */


        /// <summary>
        /// Rebuilds the map from scratch. For every non-null content parameter P, each parameter
        /// referenced by P's Show or State expression gets P added to its list. For example, if B's
        /// Show expression refers to A and C's State expression refers to A, the map holds A mapped
        /// to [B, C]. The HashSet union counts a parameter found in both expressions only once, and
        /// the Contains check keeps each list free of duplicates.
        /// </summary>
        protected void CollectDependentParams() {
            parametersAffectedByParameter = new Dictionary<ContentParameter, List<ContentParameter>>();

            foreach(ContentParameter mContentParameter in this.mContentParameters) {
                if (mContentParameter != null) {
                    HashSet<ContentParameter> listOfDependentParams = mManager.ExpressionDependsOn(mContentParameter.Show, mContentParameter);
                    listOfDependentParams.UnionWith(mManager.ExpressionDependsOn(mContentParameter.State, mContentParameter));
                    foreach (ContentParameter mListParam in listOfDependentParams) {
                        List<ContentParameter> affectedParamsList;
                        if (parametersAffectedByParameter.TryGetValue(mListParam, out affectedParamsList)) {
                            if (!affectedParamsList.Contains(mContentParameter)) {
                                affectedParamsList.Add(mContentParameter);
                            }
                        }
                        else {
                            affectedParamsList = new List<ContentParameter>();
                            affectedParamsList.Add(mContentParameter);
                            parametersAffectedByParameter.Add(mListParam, affectedParamsList);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a row for single-setup views. A header node gives a read-only row with the image
        /// cell and its own cell in column 1. Any other node gives the image cell, a name cell from
        /// a TableViewNameNode wrapping the node, and the node's own value cell in column 2. Other
        /// methods read Cells[1].Tag as the row's node, so the cell placed in column 1 has to carry
        /// it.
        /// </summary>
        protected DataGridViewRow CreateDataGridViewRow(TableViewNode node) {
            node.SetGridViewCellToNull();

            DataGridViewRow row = new DataGridViewRow();
            DataGridViewImageCell imgCell = new DataGridViewImageCell();
            // Headers start with a minus or plus to match their Expanded flag. Other rows show the
            // blank image, which dataGridViewTableView_CellMouseClick treats as not clickable.
            if (node is TableViewHeaderNode) {
                imgCell.Value = (node as TableViewHeaderNode).Expanded ? TableViewResources.Minus : TableViewResources.Plus;
            } else {
                imgCell.Style = TableViewResources.BlankCellStyle;
                imgCell.Value = TableViewResources.Blank;
            }
            row.Cells.Add(imgCell);

            if (node is TableViewHeaderNode) {
                row.Cells.Add(node.CreateAndGetGridViewCell());
                row.ReadOnly = true;
            }
            else {
                TableViewNameNode nameNode = new TableViewNameNode(node);
                nameNode.AddChildNode(node);
                row.Cells.Add(nameNode.CreateAndGetGridViewCell());
                row.Cells.Add(node.CreateAndGetGridViewCell());
            }

            return row;
        }

        /// <summary>
        /// Builds a row for multi-setup views. Header rows take their name cell from a clone bound
        /// to no parameter collection. Other rows get one value cell per setup in AllPublicSetups
        /// order, each from a clone bound to that setup's parameters and registered as a child of
        /// the name node. With three public setups a parameter row holds five cells: image, name
        /// and three values, so the grid's value columns have to follow the same setup order.
        /// </summary>
        protected DataGridViewRow CreateDataGridViewRowMultipleSetups(TableViewNode node) {
            DataGridViewRow row = new DataGridViewRow();
            DataGridViewImageCell imgCell = new DataGridViewImageCell();
            if (node is TableViewHeaderNode) {
                imgCell.Value = (node as TableViewHeaderNode).Expanded ? TableViewResources.Minus : TableViewResources.Plus;
            }
            else {
                imgCell.Style = TableViewResources.BlankCellStyle;
                imgCell.Value = TableViewResources.Blank;
            }
            row.Cells.Add(imgCell);

            if (node is TableViewHeaderNode) {

                row.Cells.Add(node.CloneForParameterCollection(null).CreateAndGetGridViewCell());
                row.ReadOnly = true;
            }
            else {
                TableViewNameNode nameNode = new TableViewNameNode(node);
                row.Cells.Add(nameNode.CreateAndGetGridViewCell());

                foreach (SetupTree allSetups in mManager.SetupContainer.AllPublicSetups) {
                    ContentParameterCollection paramsAllSetups = allSetups.ContentDataObjects;
                    TableViewNode cloneNode = node.CloneForParameterCollection(paramsAllSetups);
                    nameNode.AddChildNode(cloneNode);
                    row.Cells.Add(cloneNode.CreateAndGetGridViewCell());
                }
            }

            return row;
        }




        /// <summary>
        /// Finds the setup whose column owns the given parameter object in this row. It checks each
        /// cell's column Tag for a SetupTree whose ContentDataObject at the parameter's path equals
        /// param under ==, and returns null when no column matches.
        /// </summary>
        private SetupTree GetSetupTreeForParameter(ContentParameter param, DataGridViewRow row) {
            foreach (DataGridViewCell cell in row.Cells) {
                if ((dataGridViewTableView.Columns[cell.ColumnIndex].Tag is SetupTree) &&
                    ((dataGridViewTableView.Columns[cell.ColumnIndex].Tag as SetupTree).ContentDataObject(param.ParameterPathIdentifier) == param)) {
                    return dataGridViewTableView.Columns[cell.ColumnIndex].Tag as SetupTree;
                }
            }
            return null;
        }

        /// <summary>
        /// Setting the numeric value raises its ValueChanged only when the value differs, which
        /// then calls ReadSetupManager.ChangeActiveSetup. A value outside the control's Minimum to
        /// Maximum range throws ArgumentOutOfRangeException.
        /// </summary>
        protected void startSetupParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {
            numericUpDownStartSetup.Value = startSetupParameter.Value;
        }

        /// <summary>
        /// The two radio buttons share tableLayoutPanel1, so checking one unchecks the other. That
        /// fires both CheckedChanged handlers, which write the value back to the parameters.
        /// </summary>
        protected void lastSuccessfulDecodeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {
            if (lastSuccessfulDecodeParameter.Value) {
                radioButtonReadSetupLastSuccessfulDecode.Checked = true;
            }
            else {
                radioButtonStartSetup.Checked = true;
            }
        }
        /// <summary>
        /// The operation mode decides which Starting Setup controls are shown and what
        /// labelStartSetup says.
        /// </summary>
        protected void triggerTypeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e) {
            SetLanguageForStartingSetup();
        }

        /// <summary>
        /// Pure lookup from mount type and trigger type to visibility and label text. On an
        /// Embedded mount, trigger types 0, 3 and 5 show the radios with the "gbStartingSetup"
        /// text. Types 1 and 2 hide them and use "labelUsedSetup", and 4 hides them but keeps
        /// "gbStartingSetup". Any other value, including -1, shows them with "rbReadSetupNo". Other
        /// mounts always show them with "rbReadSetupNo". For example, Embedded with type 2 gives
        /// false and the "labelUsedSetup" string.
        /// </summary>
        protected static void GetLastSuccessfulDecodeSettings(DataManDeviceDetails.DeviceMountType mountType, int triggerType, out bool showLastSuccessfulDecode, out string startSetupLabel) {
            string showNormalStr = UIResources.GetString("gbStartingSetup");
            string labelReadSetupLastSucessfullDecode = UIResources.GetString("rbReadSetupNo");
            string showCommandTriggerStr = UIResources.GetString("labelUsedSetup");

            if (mountType == DataManDeviceDetails.DeviceMountType.Embedded) {
                switch (triggerType) {
                    case 0:
                        showLastSuccessfulDecode = true;
                        startSetupLabel = showNormalStr;
                        break;
                    case 1:
                        showLastSuccessfulDecode = false;
                        startSetupLabel = showCommandTriggerStr;
                        break;
                    case 2:
                        showLastSuccessfulDecode = false;
                        startSetupLabel = showCommandTriggerStr;
                        break;
                    case 3:
                        showLastSuccessfulDecode = true;
                        startSetupLabel = showNormalStr;
                        break;
                    case 4:
                        showLastSuccessfulDecode = false;
                        startSetupLabel = showNormalStr;
                        break;
                    case 5:
                        showLastSuccessfulDecode = true;
                        startSetupLabel = showNormalStr;
                        break;
                    default:
                        showLastSuccessfulDecode = true;
                        startSetupLabel = labelReadSetupLastSucessfullDecode;
                        break;
                }
            }
            else {
                showLastSuccessfulDecode = true;
                startSetupLabel = labelReadSetupLastSucessfullDecode;
            }
        }

        protected void SetLanguageForStartingSetup() {
            if (mManager == null) {
                return;
            }

            bool showLastSuccessfulDecode;
            String startSetupLabel;
            // A missing operation-mode parameter is passed as -1, which falls into the default
            // branch.
            GetLastSuccessfulDecodeSettings(mManager.DeviceDetails.MountType, triggerTypeParameter != null ? triggerTypeParameter.Value : -1, out showLastSuccessfulDecode, out startSetupLabel);

            // Only the radio buttons and the last-decode label change visibility. labelStartSetup
            // and numericUpDownStartSetup stay visible in every case.
            if (showLastSuccessfulDecode) {
                radioButtonStartSetup.Visible = true;
                radioButtonReadSetupLastSuccessfulDecode.Visible = true;
                labelReadSetupLastSuccessfulDecode.Visible = true;
            }
            else {
                radioButtonStartSetup.Visible = false;
                radioButtonReadSetupLastSuccessfulDecode.Visible = false;
                labelReadSetupLastSuccessfulDecode.Visible = false;
            }
            labelStartSetup.Text = startSetupLabel;
            groupBoxStartingSetup.Text = UIResources.GetString("gbStartingSetup");
            labelReadSetupLastSuccessfulDecode.Text = UIResources.GetString("rbReadSetupLastSuccDecode");
        }

        [
            Browsable(false),
            ReadOnly(true),
            Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")
        ]
        public override void Cut() {
            // Only a focused TextBox or CustomNumericUpDown with a non-empty selection is cut.
            // Grid cells themselves are never cut, and the call does nothing while the pane is
            // hidden.
            if (!this.Visible)
                return;
            Control aControl = this.ActiveControl;
            if (aControl != null) {
                if (aControl is TextBox) {
                    TextBox txtBox = aControl as TextBox;
                    if (txtBox.SelectionLength > 0 && txtBox.Focused) {
                            txtBox.Cut();
                    }
                }
                else if (aControl is CustomNumericUpDown) {
                    CustomNumericUpDown numericUpDown = aControl as CustomNumericUpDown;
                    if (numericUpDown.SelectionLength > 0 && numericUpDown.Focused) {
                        numericUpDown.Cut();
                    }
                }
            }
        }

        [
            Browsable(false),
            ReadOnly(true),
            Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")
        ]
        public override void Copy() {
            // Copy has three paths. If the grid itself has focus, it uses the grid's own clipboard
            // content for the selected cells. If focus is inside the grid (an editing control), it
            // copies the editor's selected text. Otherwise it joins the selected cells' edited
            // text.
            if (!this.Visible)
                return;
            lock (SetupToolBusinessLayer.SetupContainerLockObject) {
                lock (datagridLock) {
                    if (dataGridViewTableView.Focused) {
                        if (dataGridViewTableView.GetCellCount(DataGridViewElementStates.Selected) > 0) {
                            // GetClipboardContent returns null when nothing can be copied, in
                            // which case the clipboard keeps its old content.
                            DataObject dataObj = dataGridViewTableView.GetClipboardContent();
                            if (dataObj != null) {
                                Clipboard.SetDataObject(dataObj);
                            }
                        }
                    }
                    else if (dataGridViewTableView.ContainsFocus) {
                        Control aControl = this.ActiveControl;
                        if (aControl != null) {
                            if (aControl is TextBox) {
                                TextBox txtBox = aControl as TextBox;
                                if (txtBox.SelectionLength > 0 && txtBox.Focused) {
                                    txtBox.Copy();
                                }
                            }
                            else if (aControl is CustomNumericUpDown) {
                                CustomNumericUpDown numericUpDown = aControl as CustomNumericUpDown;
                                if (numericUpDown.SelectionLength > 0 && numericUpDown.Focused) {
                                    numericUpDown.Copy();
                                }
                            }
                        }
                        // This path also runs when the editor is a TextBox or CustomNumericUpDown
                        // but had no selection. It runs only when no such editor is active.
                        if (aControl == null || (!(aControl is TextBox) && !(aControl is CustomNumericUpDown))) {
                            string copiedContent = "";
                            // Collect copied content, append copied content to a string and set set string to clipboard for wider accessibility
                            DataGridViewSelectedCellCollection selectedCells = dataGridViewTableView.SelectedCells;
                            foreach (DataGridViewCell cell in selectedCells) {
                                if (copiedContent.Length > 0) {
                                    copiedContent = copiedContent + " ";
                                }
                                // Cells whose edited value is not a string add nothing, because
                                // as-casting them gives null, which concatenates as empty. For
                                // example, cells showing "10" and "On" give "10 On".
                                copiedContent = copiedContent + (cell.EditedFormattedValue as string);
                            }
                            // An empty result leaves the clipboard untouched.
                            if (!string.IsNullOrEmpty(copiedContent)) {
                                Clipboard.SetDataObject(copiedContent);
                            }

                        }
                    }
                }
            }
        }

        [
            ReadOnly(true),
            Browsable(false),
            Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")
        ]
        public override void Paste() {
            if (!this.Visible)
                return;
            // Only text is pasted, and only into a focused TextBox or CustomNumericUpDown; grid
            // cells get no direct paste.
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text)) {
                Control aControl = this.ActiveControl;
                if (aControl != null) {
                    if (aControl is TextBox) {
                        TextBox txtBox = aControl as TextBox;
                        if (txtBox.Focused) {
                            txtBox.Paste();
                        }
                    }
                    else if (aControl is CustomNumericUpDown) {
                        CustomNumericUpDown numericUpDown = aControl as CustomNumericUpDown;
                        if (numericUpDown.Focused) {
                            numericUpDown.Paste();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows or hides the rows below the header at selectedRowIndex, stopping at the first row
        /// whose level is not deeper than the header's. Pass handleLayout as false when the caller
        /// has already suspended layout, as FilterRows does. The cell argument must be that row's
        /// column-0 image cell, since its picture is switched at the end.
        /// </summary>
        private void ExpandCollapseSection(DataGridViewImageCell cell, int selectedRowIndex, bool expand, bool handleLayout) {
            lock (SetupToolBusinessLayer.SetupContainerLockObject) {
                lock (datagridLock) {

                    // An index past the last row is ignored silently.
                    if (selectedRowIndex >= dataGridViewTableView.Rows.Count) return;
                    DataGridViewRow row = dataGridViewTableView.Rows[selectedRowIndex];
                    if (row == null) return;
                    TableViewHeaderNode tag = row.Cells[1].Tag as TableViewHeaderNode;
                    if (tag == null) return;
                    if (handleLayout)
                        dataGridViewTableView.SuspendLayout();
                    try {
                        // When expanding, level marks a collapsed sub-header whose deeper rows
                        // must stay hidden. For example, expand header A (level 0) over B (level
                        // 1, collapsed), C (level 2), D (level 1) and E (level 0). B is shown and
                        // sets level to 1. C is deeper than 1 and is skipped, so it stays hidden.
                        // D equals level, so level resets and D is shown. E stops the loop.
                        int level = Int32.MaxValue;
                        for (int i = selectedRowIndex + 1; i < dataGridViewTableView.Rows.Count; i++) {
                            DataGridViewRow nextRow = dataGridViewTableView.Rows[i];
                            TableViewNode nextNode = nextRow.Cells[1].Tag as TableViewNode;
                            if (nextNode.Level <= tag.Level)
                                break;
                            // When collapsing, level stays at Int32.MaxValue, so every deeper row
                            // is hidden whatever its own state.
                            if (nextNode.Level <= level) {
                                if (expand && nextNode is TableViewHeaderNode && !(nextNode as TableViewHeaderNode).Expanded)
                                    level = nextNode.Level;
                                else if (nextNode.Level == level)
                                    level = Int32.MaxValue;
                                nextRow.Visible = expand;
                            }
                        }
                        // The header's flag and image change only after its rows, and they change
                        // even if no rows followed.
                        tag.Expanded = expand;
                        cell.Value = expand ? TableViewResources.Minus : TableViewResources.Plus;
                    }
                    finally {
                        if (handleLayout)
                            dataGridViewTableView.ResumeLayout(true);
                    }
                }
            }
        }

        /// <summary>
        /// Having a handler stops DataGridView from showing its default error dialog; the error is
        /// only logged.
        /// </summary>
        protected void dataGridViewTableView_DataError(object sender, DataGridViewDataErrorEventArgs e) {
            Debug.print(this, 3, ((DataGridView)sender).Name + " (Row " + e.RowIndex + "): " + e.Exception.Message);
        }

        /// <summary>
        /// Reacts only to column 0 of data rows, because a row index of -1 is the column header.
        /// The image is compared by reference with the TableViewResources objects, so those must
        /// return the same instances each time. Any other image is replaced by the blank one, and
        /// exceptions are logged rather than rethrown.
        /// </summary>
        protected void dataGridViewTableView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            try {
                lock (SetupToolBusinessLayer.SetupContainerLockObject) {
                    lock (datagridLock) {
                        if (e.ColumnIndex == 0 && e.RowIndex >= 0) {
                            DataGridViewRow row = dataGridViewTableView.Rows[e.RowIndex];
                            if (row == null) return;
                            DataGridViewImageCell cell = row.Cells[(int)Column.colIndexExpCol] as DataGridViewImageCell;
                            if (cell == null) return;

                            if (cell.Value != TableViewResources.Blank) {

                                if (cell.Value == TableViewResources.Minus) {
                                    ExpandCollapseSection(cell, e.RowIndex, false, true);
                                }
                                else if (cell.Value == TableViewResources.Plus) {
                                    ExpandCollapseSection(cell, e.RowIndex, true, true);
                                }
                                else {
                                    cell.Style = TableViewResources.BlankCellStyle;
                                    cell.Value = TableViewResources.Blank;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                Debug.print(this, 3, ex.Message);
            }
        }

        /// <summary>
        /// Asks every node-tagged cell in every row to refresh its cell.
        /// </summary>
        protected void SetRowFormatAllRows() {
            lock (SetupToolBusinessLayer.SetupContainerLockObject) {
                lock (datagridLock) {
                    foreach (DataGridViewRow row in dataGridViewTableView.Rows) {
                        foreach (DataGridViewCell nameValueCell in row.Cells) {
                            if(nameValueCell.Tag != null && nameValueCell.Tag is TableViewNode) {
                                (nameValueCell.Tag as TableViewNode).UpdateGridViewCell();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks every cell whose Tag implements ISetLanguage to reapply its text.
        /// </summary>
        protected void UpdateCellsLanguage() {
            lock (SetupToolBusinessLayer.SetupContainerLockObject) {
                lock (datagridLock) {
                    foreach (DataGridViewRow row in dataGridViewTableView.Rows) {
                        foreach (DataGridViewCell nameValueCell in row.Cells) {
                            if(nameValueCell.Tag != null && nameValueCell.Tag is ISetLanguage) {
                                (nameValueCell.Tag as ISetLanguage).SetLanguage();
                            }
                        }
                    }
                }
            } 
        }

        /// <summary>
        /// Refreshes the Starting Setup texts, the filter label, the four button tooltips and then
        /// every cell.
        /// </summary>
        public override void SetLanguage() {
            SetLanguageForStartingSetup();

            labelFilter.Text = UIResources.GetString("FilterTableView");
            toolTipTableView.SetToolTip(buttonApply, UIResources.GetString("TableViewApplyFilter"));
            toolTipTableView.SetToolTip(buttonClear, UIResources.GetString("TableViewClearFilter"));
            toolTipTableView.SetToolTip(buttonCollapseAll, UIResources.GetString("TableViewCollapseAll"));
            toolTipTableView.SetToolTip(buttonUnCollapseAll, UIResources.GetString("TableViewUncollapseAll"));
            UpdateCellsLanguage();
        }

        /// <summary>
        /// Counts columns from 2 up to 3 plus the number of additional setups as value columns. For
        /// example, with two additional setups, columns 2 through 5 count.
        /// </summary>
        protected bool IsValueColumn(int columnIndex) {
            if ((int)Column.colIndexFirstValue <= columnIndex && columnIndex <= (int)Column.colIndexFirstValue + 1 + mManager.SetupContainer.AdditionalSetups.Count)
                return true;
            return false;
        }


        /// <summary>
        /// When the current cell lands on a header in a value column, selection goes back to
        /// lastSelection and the scroll position is restored, because setting CurrentCell scrolls
        /// it into view. Setting CurrentCell raises this event again, and the second pass takes the
        /// else branch and re-stores the same cell.
        /// </summary>
        protected void dataGridViewTableView_SelectionChanged(object sender, EventArgs e) {
            lock (SetupToolBusinessLayer.SetupContainerLockObject) {
                lock (datagridLock) {
                    DataGridViewCell currentCell = dataGridViewTableView.CurrentCell;
                    if (currentCell != null && currentCell.Tag is TableViewHeaderNode && IsValueColumn(currentCell.ColumnIndex) && lastSelection != null) {
                        int row = dataGridViewTableView.FirstDisplayedScrollingRowIndex;
                        dataGridViewTableView.CurrentCell = lastSelection;
                        dataGridViewTableView.FirstDisplayedScrollingRowIndex = row;
                    }
                    else {
                        lastSelection = dataGridViewTableView.CurrentCell;
                    }
                }
            }
        }

        /// <summary>
        /// A hit test at (-1, -1) lies outside the grid, so its Type is None.
        /// </summary>
        protected void LastRightClickInfoReset() {
            lastRightClickInfo = dataGridViewTableView.HitTest(-1, -1);
        }

        /// <summary>
        /// Gives -1 unless the last right-click hit a column header.
        /// </summary>
        protected int LastRightClickColumnHeaderIndex {
            get {
                if (lastRightClickInfo.Type != DataGridViewHitTestType.ColumnHeader)
                    return -1;
                return lastRightClickInfo.ColumnIndex;
            }
        }

        /// <summary>
        /// Property returns row of last cell right-clicked. Returns -1 if right-click part of header.
        /// </summary>
        protected int LastRightClickCellRow {
            get {
                if (lastRightClickInfo.Type != DataGridViewHitTestType.Cell)
                    return -1;
                return lastRightClickInfo.RowIndex;
            }
        }

        /// <summary>
        /// Property returns column of last cell right-clicked. Returns -1 if right-click part of header.
        /// </summary>
        protected int LastRightClickCellColumn {
            get {
                if (lastRightClickInfo.Type != DataGridViewHitTestType.Cell)
                    return -1;
                return lastRightClickInfo.ColumnIndex;
            }
        }

        /// <summary>
        /// True only when the last right-click hit a column header.
        /// </summary>
        protected bool LastRightClickIsColumnHeader {
            get {
                return LastRightClickColumnHeaderIndex >= 0;
            }
        }

        /// <summary>
        /// Return Reset button was pressed within Name or Value column
        /// </summary>
        protected bool LastRightClickIsNameOrValueCell {
            // True for a right-click on the name column or any value column. A click on column 0
            // or outside a cell gives -1, which makes this false.
            get {
                return LastRightClickCellColumn >= (int)Column.colIndexName;
            }
        }

        protected DataGridView.HitTestInfo lastRightClickInfo;
        /// <summary>
        /// Hit-tests the cursor in grid client coordinates, because the event's own X and Y are
        /// relative to the cell. Left clicks leave the stored result alone, so it lasts until the
        /// next right-click.
        /// </summary>
        protected void dataGridViewTableView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                Point mouseLoc = dataGridViewTableView.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));
                lastRightClickInfo = dataGridViewTableView.HitTest(mouseLoc.X, mouseLoc.Y);
            }
        }

        /// <summary>
        /// Runs on both check and uncheck. It stores the inverse of this button, when the device has
        /// last successful decode, and also pushes the current numeric value as the start setup.
        /// </summary>
        protected void radioButtonStartSetup_CheckedChanged(object sender, EventArgs e) {
            if (lastSuccessfulDecodeParameter != null)
                lastSuccessfulDecodeParameter.Value = !radioButtonStartSetup.Checked;
            // startSetupParameter is dereferenced without a check, so it has to be assigned before
            // this radio can change state.
            startSetupParameter.Value = Convert.ToInt32(numericUpDownStartSetup.Value);
        }

        protected void radioButtonReadSetupLastSuccessfulDecode_CheckedChanged(object sender, EventArgs e) {
            // lastSuccessfulDecodeParameter is dereferenced without a check here, unlike in the
            // start-setup handler.
            lastSuccessfulDecodeParameter.Value = radioButtonReadSetupLastSuccessfulDecode.Checked;
        }

        protected void numericUpDownStartSetup_ValueChanged(object sender, EventArgs e) {
            // The numeric box drives the active setup through ReadSetupManager, passing this pane
            // as the source. startSetupParameter itself is written only by
            // radioButtonStartSetup_CheckedChanged.
            ReadSetupManager.ChangeActiveSetup(Convert.ToInt32(numericUpDownStartSetup.Value), this);
        }

        /// <summary>
        /// A TableViewPane has one value column, so any id maps to column 2. Otherwise it scans
        /// value columns for a SetupTree Tag with a matching Id, logs columns without a SetupTree
        /// Tag, and returns null when nothing matches.
        /// </summary>
        protected DataGridViewColumn SetupIdToColumn(int id) {
            if (this is TableViewPane) {
                return dataGridViewTableView.Columns[(int)Column.colIndexFirstValue];
            }
            foreach (DataGridViewColumn column in dataGridViewTableView.Columns) {
                if (IsValueColumn(column.Index)) {
                    SetupTree setup = column.Tag as SetupTree;
                    if (setup == null) {
                        Debug.print(this, 3, "SetupTree is null in SetupIdToColumn, column = " + column.Index);
                    }
                    else {
                        if (id == setup.Id)
                            return column;
                    }
                }
            }
            return null;
        }

        protected void dataGridViewTableView_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
            // Commits checkbox edits at once, so a click changes the value without first leaving
            // the cell.
            if (dataGridViewTableView.IsCurrentCellDirty && dataGridViewTableView.CurrentCell is DataGridViewCheckBoxCell) {
                dataGridViewTableView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }


        /// <summary>
        /// Takes only datagridLock. Frozen rows are left alone and level-0 rows always stay
        /// visible. Every other row with a node is shown or hidden together, whatever its header's
        /// earlier state.
        /// </summary>
        public void CollapseExpandAll(bool expand, bool handleLayout) {
            lock (datagridLock) {
                if (handleLayout)
                    dataGridViewTableView.SuspendLayout();
                try {
                    for (int i = 0; i < dataGridViewTableView.Rows.Count; i++) {
                        DataGridViewRow row = dataGridViewTableView.Rows[i];
                        TableViewNode node;
                        if (!row.Frozen) {
                            node = row.Cells[1].Tag as TableViewNode;
                            if (node != null && node is TableViewHeaderNode)
                                (node as TableViewHeaderNode).Expanded = expand;
                            if (node != null && node.Level != 0)
                                row.Visible = expand;
                            // The image is updated even for rows without a node, and blank images
                            // are never turned into plus or minus.
                            DataGridViewImageCell cell = dataGridViewTableView.Rows[i].Cells[(int)Column.colIndexExpCol] as DataGridViewImageCell;
                            if (cell != null) {
                                if (expand && cell.Value == TableViewResources.Plus) {
                                    cell.Value = TableViewResources.Minus;
                                }
                                else if (!expand && cell.Value == TableViewResources.Minus) {
                                    cell.Value = TableViewResources.Plus;
                                }
                            }
                        }
                    }
                }
                finally {
                    if (handleLayout)
                        dataGridViewTableView.ResumeLayout(true);
                }
            }
        }

        /// <summary>
        /// A non-empty filter first collapses everything. Each row whose name contains the text,
        /// ignoring case, is then highlighted and its enclosing headers are expanded. Because
        /// ExpandCollapseSection shows every direct child, the siblings of a match become visible
        /// too. An empty filter clears every highlight and then expands every row.
        /// </summary>
        public void FilterRows(string filterText) {
            lock (datagridLock) {
                if (!string.IsNullOrEmpty(filterText))
                    CollapseExpandAll(false, false);
                dataGridViewTableView.SuspendLayout();

                for (int i = 0; i < dataGridViewTableView.Rows.Count; i++) {
                    TableViewNode node = dataGridViewTableView.Rows[i].Cells[1].Tag as TableViewNode;
                    if (node != null) {
                        // A matching header is highlighted but not expanded itself, so its own
                        // children stay hidden.
                        if (!string.IsNullOrEmpty(node.Name) && !string.IsNullOrEmpty(filterText)
                            && node.Name.ToLowerInvariant().Contains((filterText.ToLowerInvariant()))) {
                            node.TextToHighlight = filterText;
                            // include all parent nodes
                            int index = i;
                            int lastLevel = node.Level;
                            // Walks upward to row 0, expanding each header whose level is below
                            // the last one expanded. For example, a match at level 2 in row 10
                            // expands the level-1 header at row 7 and then the level-0 header at
                            // row 3. The inner header is expanded first, so the outer expansion
                            // sees it as expanded and shows its rows as well.
                            for (--index; index >= 0; --index) {
                                TableViewNode n = dataGridViewTableView.Rows[index].Cells[1].Tag as TableViewNode;
                                if (n != null && n is TableViewHeaderNode && n.Level < lastLevel) {
                                    // expand parent
                                    ExpandCollapseSection(dataGridViewTableView.Rows[index].Cells[0] as DataGridViewImageCell, index, true, false);
                                    if (lastLevel == 0) break;
                                    lastLevel = n.Level;
                                }
                            }
                        }
                        else {
                            node.TextToHighlight = String.Empty;
                        }
                    }
                }
                if (string.IsNullOrEmpty(filterText))
                    CollapseExpandAll(true, false);
                dataGridViewTableView.ResumeLayout(true);
            }
        }

        private void buttonCollapseUncollapseAll_Click(object sender, EventArgs e) {
            if (sender == buttonUnCollapseAll) {
                CollapseExpandAll(true, true);
            }
            else if (sender == buttonCollapseAll) {
                CollapseExpandAll(false, true);
            }
        }

        private void textBoxFilter_KeyDown(object sender, KeyEventArgs e) {
            // Pressing Enter in the filter box applies the filter, the same as the apply button.
            if (e.KeyCode == Keys.Return) {
                FilterRows(textBoxFilter.Text);
            }
        }

        private void buttonApply_Click(object sender, EventArgs e) {
            FilterRows(textBoxFilter.Text);
        }

        private void buttonClear_Click(object sender, EventArgs e) {
            // Clearing the text and filtering with the empty string restores the fully expanded
            // view.
            textBoxFilter.Text = "";
            FilterRows(textBoxFilter.Text);
        }

        protected void SetDefaultTableViewNode(TableViewNode tag) {
            tag.ResetValueToDefault();
        }

        /// <summary>
        /// Resets the clicked section only in the start setup's column.
        /// </summary>
        protected void resetToolStripMenuItem_Click(object sender, EventArgs e) {
            ResetLastRightClickedSection(false);
        }

        /// <summary>
        /// Resets the clicked section across all setup columns.
        /// </summary>
        protected void resetAllToolStripMenuItem_Click(object sender, EventArgs e) {
            ResetLastRightClickedSection(true);
        }

        /// <summary>
        /// Ends with a discarded pending edit and nothing selected. CancelEdit runs before EndEdit,
        /// so the edited value is not committed.
        /// </summary>
        protected void CleanupDataGridSelectionState() {
            lock (SetupToolBusinessLayer.SetupContainerLockObject) {
                lock (datagridLock) {
                    // Cleanup current datagridview state
                    dataGridViewTableView.CancelEdit();
                    dataGridViewTableView.EndEdit();
                    dataGridViewTableView.ClearSelection();
                    if (LastRightClickCellRow >= 0 && LastRightClickCellRow < dataGridViewTableView.Rows.Count)
                        dataGridViewTableView.Rows[LastRightClickCellRow].Cells[(int)Column.colIndexExpCol].Selected = true;
                    else if(dataGridViewTableView.CurrentCell != null)
                        dataGridViewTableView.Rows[dataGridViewTableView.CurrentCell.RowIndex].Cells[(int)Column.colIndexExpCol].Selected = true;
                    dataGridViewTableView.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Turns the last right-click into a cell rectangle and resets every node in it. No
        /// selection means nothing is reset.
        /// </summary>
        protected void ResetLastRightClickedSection(bool resetNodesInAllReadSetups) {
            CleanupDataGridSelectionState();
            GridSelection gridSelection;
            lock (SetupToolBusinessLayer.SetupContainerLockObject) {
                lock (datagridLock) {
                    gridSelection = GetClickedGridSelection(resetNodesInAllReadSetups);
                    if (gridSelection != null) {
                        ResetSection(gridSelection.ColFirst, gridSelection.RowFirst, gridSelection.ColLast, gridSelection.RowLast);
                    }
                }
            }
        }

        /// <summary>
        /// If there is valid (currently displayed) table view content: 
        /// evaluate rows and columns of selected node: RowFirst - RowLast, ColFirst - ColLast,
        /// get name of setup to reset later on. Return those information as GridSelection return value.
        /// </summary>
        /// <returns>null if current selection is invalid</returns>
        public GridSelection GetClickedGridSelection(bool forAllReadSetups) {
            lock (SetupToolBusinessLayer.SetupContainerLockObject) {
                lock (datagridLock) {
                    String selectionName = null, tempName = null;
                    bool uniqueName = false;
                    int col_first, col_last;
                    int row_first, row_last;

                    if (forAllReadSetups) {
                        col_first = (int)Column.colIndexFirstValue;
                        col_last = (int)Column.colIndexFirstValue + mManager.SetupContainer.AdditionalSetups.Count;
                    }
                    else {
                        int startSetup = startSetupParameter != null ? startSetupParameter.Value : 0;

                        col_first = col_last = (int)Column.colIndexFirstValue + startSetup;
                    }
                    int rowIndex = LastRightClickCellRow >= 0 ? LastRightClickCellRow : 0;
                    DataGridViewRow selectedRow = dataGridViewTableView.Rows[rowIndex];
                    TableViewHeaderNode tag = selectedRow.Cells[(int)Column.colIndexName].Tag as TableViewHeaderNode;
                    // A row that is not a header yields a single-row selection. It is named from
                    // its name node, or from the visible value cell at col_first when that name is
                    // empty, and only that second case sets the unique-name flag.
                    if (tag == null) {
                        TableViewNode tag2 = selectedRow.Cells[(int)Column.colIndexName].Tag as TableViewNode;
                        if (tag2 == null) return null;
                        row_first = row_last = rowIndex;
                        if (!string.IsNullOrEmpty(tag2.Name))
                            selectionName = tag2.Name;
                        else if (col_first >= 0 && col_first < selectedRow.Cells.Count) {
                            tag2 = selectedRow.Cells[col_first].Tag as TableViewNode;
                            if (tag2 != null && tag2.IsVisible) {
                                selectionName = tag2.Name;
                                uniqueName = true;
                            }
                        }
                        // A selection with no name is treated as invalid.
                        if (string.IsNullOrEmpty(selectionName)) return null;
                        return new GridSelection(col_first, row_first, col_last, row_last, selectionName, uniqueName);
                    }
                    // A header section needs a real right-click; row 0 used as a fallback returns
                    // null here.
                    if (LastRightClickCellRow >= 0) {
                        selectionName = tag.Name;

                        row_first = row_last = LastRightClickCellRow;
                        for (int i = LastRightClickCellRow + 1; i < dataGridViewTableView.Rows.Count; i++) {
                            DataGridViewRow nextRow = dataGridViewTableView.Rows[i];

                            // Each following row's node is read from the first value column,
                            // falling back to the name column. Rows with no node in either column
                            // are still included. For example, a level-0 header at row 4 followed
                            // by deeper rows 5 to 8 and a level-0 row 9 gives rows 4 to 8.
                            TableViewNode nextNode = nextRow.Cells[(int)Column.colIndexFirstValue].Tag as TableViewNode;
                            if (nextNode == null) {
                                nextNode = nextRow.Cells[(int)Column.colIndexName].Tag as TableViewNode;
                            }
                            if (nextNode != null && nextNode.Level <= tag.Level) {
                                break;
                            }
                            row_last = i;
                        }
                    }
                    else return null;
                    return new GridSelection(col_first, row_first, col_last, row_last, selectionName, uniqueName);
                }
            }
        }


        /// <summary>
        /// Both ranges are inclusive. Every cell in them that carries a TableViewNode is reset to
        /// its default, and cells without one are skipped.
        /// </summary>
        protected void ResetSection(int col_first, int row_first, int col_last, int row_last) {
            CleanupDataGridSelectionState();
            lock (SetupToolBusinessLayer.SetupContainerLockObject) {
                lock (datagridLock) {
                    for (int i = row_first; i <= row_last; i++) {
                        DataGridViewRow selectedRow = dataGridViewTableView.Rows[i];
                        if (selectedRow != null) {
                            for (int j = col_first; j <= col_last; j++) {
                                TableViewNode tag = selectedRow.Cells[j].Tag as TableViewNode;
                                if (tag != null)
                                    SetDefaultTableViewNode(tag);
                            }
                        }
                    }
                }
            }
        }

        private void labelStartSetup_Click(object sender, EventArgs e) {
            // The radios can be hidden by SetLanguageForStartingSetup, in which case clicking the
            // label does nothing.
            if (radioButtonStartSetup.Visible) {
                radioButtonStartSetup.Focus();
            }
        }

        private void labelReadSetupLastSuccessfulDecode_Click(object sender, EventArgs e) {
            if (radioButtonReadSetupLastSuccessfulDecode.Visible) {
                radioButtonReadSetupLastSuccessfulDecode.Focus();
            }
        }




    }
}
