/*
 * Hosts four industrial protocol panels (EtherNet/IP, PROFINET, SLMP, Modbus TCP) in one pane
 * dialog, as tabs or inside a single group box. Assigning Manager triggers Init, which initializes
 * each panel from the main setup and collects their parameters into the dialog's parameter list.
 * Init then counts how many panels report parameters. Two or more give a tab per active panel;
 * exactly one moves the active panel into a group box. Clearing Manager calls UnInit on every
 * panel. Enter and Leave handlers on each panel clear its reboot flag and, if it has changes, ask
 * the manager for a reboot.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.Business;
using Res = Cognex.GalnoRia.DataMan.UI.Resources.UIResources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Summary description for IndustrialProtocolsDialog.
    /// </summary>
    public class IndustrialProtocolsDialog : PaneDialogBase
    {
        /// <summary>
        /// Holds designer-created components; Dispose releases them when the dialog is disposed
        /// explicitly.
        /// </summary>
        private System.ComponentModel.Container components;
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.GroupBox groupBoxIndustrialProtocols;
        private System.Windows.Forms.TabControl tabControlIndustrialProtocols;
        private System.Windows.Forms.TabPage tabPageEtherNetIP;
        private System.Windows.Forms.TabPage tabPagePROFINET;
        private System.Windows.Forms.TabPage tabPageSLMPProtocol;
        private System.Windows.Forms.TabPage tabPageModbusTCP;
        private System.Windows.Forms.Panel panelIndustrialProtocols;
        private IndustrialProtocolsEtherNetIP industrialProtocolsEtherNetIP;
        private IndustrialProtocolsPROFINET industrialProtocolsPROFINET;
        private IndustrialProtocolsSLMPProtocol industrialProtocolsSLMPProtocol;
        private IndustrialProtocolsModbusTCP industrialProtocolsModbusTCP;
        /// <summary>
        /// Stays null until the Manager setter assigns it. Init dereferences it without a null
        /// check, so Init must only run after a non-null manager is stored.
        /// </summary>
        private ManagerBase mManager;

        #region Constructor

        public IndustrialProtocolsDialog()
        {
      			// This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // initialize the dialog Title property (read-only) and Text property from the resources, because the Text property is not localized at design time.
            this.Text = TitleText = Res.GetString("IndustrialProtocolsDialogName");
            // Replaces the designer name "IndustrialProtocolsDialog" set in InitializeComponent,
            // so Name comes from the resource rather than the class name.
            this.Name = Res.GetString("IndustrialProtocolsDialogNameEnglish");
        }

        #endregion
        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only for an explicit Dispose call; on finalization the managed
            // container is left alone and only the base class runs.
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndustrialProtocolsDialog));
            this.panelIndustrialProtocols = new System.Windows.Forms.Panel();
            this.tabControlIndustrialProtocols = new System.Windows.Forms.TabControl();
            this.tabPageEtherNetIP = new System.Windows.Forms.TabPage();
            this.industrialProtocolsEtherNetIP = new Cognex.GalnoRia.DataMan.UI.Panes.IndustrialProtocolsEtherNetIP();
            this.tabPagePROFINET = new System.Windows.Forms.TabPage();
            this.industrialProtocolsPROFINET = new Cognex.GalnoRia.DataMan.UI.Panes.IndustrialProtocolsPROFINET();
            this.tabPageSLMPProtocol = new System.Windows.Forms.TabPage();
            this.industrialProtocolsSLMPProtocol = new Cognex.GalnoRia.DataMan.UI.Panes.IndustrialProtocolsSLMPProtocol();
            this.tabPageModbusTCP = new System.Windows.Forms.TabPage();
            this.industrialProtocolsModbusTCP = new Cognex.GalnoRia.DataMan.UI.Panes.IndustrialProtocolsModbusTCP();
            this.groupBoxIndustrialProtocols = new System.Windows.Forms.GroupBox();
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelIndustrialProtocols.SuspendLayout();
            this.tabControlIndustrialProtocols.SuspendLayout();
            this.tabPageEtherNetIP.SuspendLayout();
            this.tabPagePROFINET.SuspendLayout();
            this.tabPageSLMPProtocol.SuspendLayout();
            this.tabPageModbusTCP.SuspendLayout();
            this.panelBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelIndustrialProtocols
            // 
            this.panelIndustrialProtocols.Controls.Add(this.tabControlIndustrialProtocols);
            this.panelIndustrialProtocols.Controls.Add(this.groupBoxIndustrialProtocols);
            this.panelIndustrialProtocols.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelIndustrialProtocols.Location = new System.Drawing.Point(0, 0);
            this.panelIndustrialProtocols.Name = "panelIndustrialProtocols";
            this.panelIndustrialProtocols.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.panelIndustrialProtocols.Size = new System.Drawing.Size(484, 428);
            this.panelIndustrialProtocols.TabIndex = 3;
            // 
            // tabControlIndustrialProtocols
            // 
            this.tabControlIndustrialProtocols.Controls.Add(this.tabPageEtherNetIP);
            this.tabControlIndustrialProtocols.Controls.Add(this.tabPagePROFINET);
            this.tabControlIndustrialProtocols.Controls.Add(this.tabPageSLMPProtocol);
            this.tabControlIndustrialProtocols.Controls.Add(this.tabPageModbusTCP);
            this.tabControlIndustrialProtocols.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlIndustrialProtocols.Location = new System.Drawing.Point(0, 10);
            this.tabControlIndustrialProtocols.Name = "tabControlIndustrialProtocols";
            this.tabControlIndustrialProtocols.SelectedIndex = 0;
            this.tabControlIndustrialProtocols.Size = new System.Drawing.Size(484, 418);
            this.tabControlIndustrialProtocols.TabIndex = 5;
            this.tabControlIndustrialProtocols.SelectedIndexChanged += new System.EventHandler(this.tabControlIndustrialProtocols_SelectedIndexChanged);
            // 
            // tabPageEtherNetIP
            // 
            this.tabPageEtherNetIP.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageEtherNetIP.Controls.Add(this.industrialProtocolsEtherNetIP);
            this.tabPageEtherNetIP.Location = new System.Drawing.Point(4, 22);
            this.tabPageEtherNetIP.Name = "tabPageEtherNetIP";
            this.tabPageEtherNetIP.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEtherNetIP.Size = new System.Drawing.Size(476, 374);
            this.tabPageEtherNetIP.TabIndex = 0;
            this.tabPageEtherNetIP.Text = "ethernet/ip";
            // 
            // industrialProtocolsEtherNetIP
            // 
            this.industrialProtocolsEtherNetIP.AnyParameterChanges = false;
            this.industrialProtocolsEtherNetIP.BackColor = System.Drawing.SystemColors.Control;
            this.industrialProtocolsEtherNetIP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.industrialProtocolsEtherNetIP.Location = new System.Drawing.Point(3, 3);
            this.industrialProtocolsEtherNetIP.Name = "industrialProtocolsEtherNetIP";
            this.industrialProtocolsEtherNetIP.Size = new System.Drawing.Size(470, 368);
            this.industrialProtocolsEtherNetIP.TabIndex = 0;
            this.industrialProtocolsEtherNetIP.Leave += new System.EventHandler(this.industrialProtocolsEtherNetIP_Leave);
            this.industrialProtocolsEtherNetIP.Enter += new System.EventHandler(this.industrialProtocolsEtherNetIP_Enter);
            // 
            // tabPagePROFINET
            // 
            this.tabPagePROFINET.BackColor = System.Drawing.Color.Transparent;
            this.tabPagePROFINET.Controls.Add(this.industrialProtocolsPROFINET);
            this.tabPagePROFINET.Location = new System.Drawing.Point(4, 22);
            this.tabPagePROFINET.Name = "tabPagePROFINET";
            this.tabPagePROFINET.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePROFINET.Size = new System.Drawing.Size(476, 374);
            this.tabPagePROFINET.TabIndex = 1;
            this.tabPagePROFINET.Text = "profinet";
            // 
            // industrialProtocolsPROFINET
            // 
            this.industrialProtocolsPROFINET.AnyParameterChanges = false;
            this.industrialProtocolsPROFINET.BackColor = System.Drawing.SystemColors.Control;
            this.industrialProtocolsPROFINET.Dock = System.Windows.Forms.DockStyle.Fill;
            this.industrialProtocolsPROFINET.Location = new System.Drawing.Point(3, 3);
            this.industrialProtocolsPROFINET.Name = "industrialProtocolsPROFINET";
            this.industrialProtocolsPROFINET.Size = new System.Drawing.Size(470, 368);
            this.industrialProtocolsPROFINET.TabIndex = 1;
            this.industrialProtocolsPROFINET.Leave += new System.EventHandler(this.industrialProtocolsPROFINET_Leave);
            this.industrialProtocolsPROFINET.Enter += new System.EventHandler(this.industrialProtocolsPROFINET_Enter);
            // 
            // tabPageSLMPProtocol
            // 
            this.tabPageSLMPProtocol.BackColor = System.Drawing.Color.Transparent;
            this.tabPageSLMPProtocol.Controls.Add(this.industrialProtocolsSLMPProtocol);
            this.tabPageSLMPProtocol.Location = new System.Drawing.Point(4, 22);
            this.tabPageSLMPProtocol.Name = "tabPageSLMPProtocol";
            this.tabPageSLMPProtocol.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSLMPProtocol.Size = new System.Drawing.Size(476, 392);
            this.tabPageSLMPProtocol.TabIndex = 2;
            this.tabPageSLMPProtocol.Text = "slmp protocol";
            // 
            // industrialProtocolsSLMPProtocol
            // 
            this.industrialProtocolsSLMPProtocol.AnyParameterChanges = false;
            this.industrialProtocolsSLMPProtocol.BackColor = System.Drawing.SystemColors.Control;
            this.industrialProtocolsSLMPProtocol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.industrialProtocolsSLMPProtocol.Location = new System.Drawing.Point(3, 3);
            this.industrialProtocolsSLMPProtocol.Name = "industrialProtocolsSLMPProtocol";
            this.industrialProtocolsSLMPProtocol.Size = new System.Drawing.Size(470, 386);
            this.industrialProtocolsSLMPProtocol.TabIndex = 2;
            this.industrialProtocolsSLMPProtocol.Leave += new System.EventHandler(this.industrialProtocolsSLMPProtocol_Leave);
            this.industrialProtocolsSLMPProtocol.Enter += new System.EventHandler(this.industrialProtocolsSLMPProtocol_Enter);
            // 
            // tabPageModbusTCP
            // 
            this.tabPageModbusTCP.BackColor = System.Drawing.Color.Transparent;
            this.tabPageModbusTCP.Controls.Add(this.industrialProtocolsModbusTCP);
            this.tabPageModbusTCP.Location = new System.Drawing.Point(4, 22);
            this.tabPageModbusTCP.Name = "tabPageModbusTCP";
            this.tabPageModbusTCP.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageModbusTCP.Size = new System.Drawing.Size(476, 374);
            this.tabPageModbusTCP.TabIndex = 2;
            this.tabPageModbusTCP.Text = "modbus tcp";
            // 
            // industrialProtocolsModbusTCP
            // 
            this.industrialProtocolsModbusTCP.AnyParameterChanges = false;
            this.industrialProtocolsModbusTCP.BackColor = System.Drawing.SystemColors.Control;
            this.industrialProtocolsModbusTCP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.industrialProtocolsModbusTCP.Location = new System.Drawing.Point(3, 3);
            this.industrialProtocolsModbusTCP.Name = "industrialProtocolsModbusTCP";
            this.industrialProtocolsModbusTCP.Size = new System.Drawing.Size(470, 368);
            this.industrialProtocolsModbusTCP.TabIndex = 2;
            this.industrialProtocolsModbusTCP.Leave += new System.EventHandler(this.industrialProtocolsModbusTCP_Leave);
            this.industrialProtocolsModbusTCP.Enter += new System.EventHandler(this.industrialProtocolsModbusTCP_Enter);
            // 
            // groupBoxIndustrialProtocols
            // 
            this.groupBoxIndustrialProtocols.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxIndustrialProtocols.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxIndustrialProtocols.Location = new System.Drawing.Point(0, 10);
            this.groupBoxIndustrialProtocols.Name = "groupBoxIndustrialProtocols";
            this.groupBoxIndustrialProtocols.Size = new System.Drawing.Size(484, 418);
            this.groupBoxIndustrialProtocols.TabIndex = 4;
            this.groupBoxIndustrialProtocols.TabStop = false;
            this.groupBoxIndustrialProtocols.Text = "groupBoxIndustrialProtocols";
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelIndustrialProtocols);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(10, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(484, 428);
            this.panelBack.TabIndex = 4;
            // 
            // IndustrialProtocolsDialog
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "IndustrialProtocolsDialog";
            this.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.Size = new System.Drawing.Size(484, 480);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelIndustrialProtocols.ResumeLayout(false);
            this.tabControlIndustrialProtocols.ResumeLayout(false);
            this.tabPageEtherNetIP.ResumeLayout(false);
            this.tabPagePROFINET.ResumeLayout(false);
            this.tabPageSLMPProtocol.ResumeLayout(false);
            this.tabPageModbusTCP.ResumeLayout(false);
            this.panelBack.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region mixed in chunks of code generated by the designer

        /// <summary>
        /// this function is called during creation (construction) of the dialog.
        /// it sets various dialog properties that cannot be set by the designer.
        /// </summary>
        public override void SetLanguage()
        {
            // initialize the dialog Title property (read-only) and Text property from the resources
            this.Text = TitleText = Res.GetString("IndustrialProtocolsDialogName");

            // know that each one of the industrial protocols controls has a corresponding tabPage with the same text property
            industrialProtocolsEtherNetIP.SetLanguage();
            // Each panel localizes its own Text here. The tab titles below copy that Text, so
            // these calls must come before the copies.
            industrialProtocolsPROFINET.SetLanguage();
            industrialProtocolsSLMPProtocol.SetLanguage();
            industrialProtocolsModbusTCP.SetLanguage();

            // A tab page shows the same title as the panel it holds; the designer's lowercase
            // placeholders are overwritten.
            tabPageEtherNetIP.Text = industrialProtocolsEtherNetIP.Text;
            tabPagePROFINET.Text = industrialProtocolsPROFINET.Text;
            tabPageSLMPProtocol.Text = industrialProtocolsSLMPProtocol.Text;
            tabPageModbusTCP.Text = industrialProtocolsModbusTCP.Text;

            // The group box title follows the first active panel in the fixed order EtherNet/IP,
            // PROFINET, SLMP, Modbus TCP. If no panel is active, the title keeps its earlier
            // value.
            if (industrialProtocolsEtherNetIP.Active)
            {
                groupBoxIndustrialProtocols.Text = industrialProtocolsEtherNetIP.Text;
            }
            else if (industrialProtocolsPROFINET.Active)
            {
                groupBoxIndustrialProtocols.Text = industrialProtocolsPROFINET.Text;
            }
            else if (industrialProtocolsSLMPProtocol.Active)
            {
                groupBoxIndustrialProtocols.Text = industrialProtocolsSLMPProtocol.Text;
            }
            else if (industrialProtocolsModbusTCP.Active)
            {
                groupBoxIndustrialProtocols.Text = industrialProtocolsModbusTCP.Text;
            }
        }

        /// <summary>
        /// This is the recommended Dockstyle when the dialog is initially created.
        /// </summary>
        [CategoryAttribute("Layout")]
        [DescriptionAttribute("This is the dockstyle that the dialog was designed to have")]
        [Browsable(true)]
        public override DockStyle RecommendedDockStyle
        {
            get
            {
                // The dialog declares it was designed without docking, so a host honoring this
                // keeps its designed size of 484 by 480.
                return DockStyle.None;
            }
        }

        /// <summary>
        /// Gets and sets the CurrentTabPage member of this dialog. This is the set of tab pages displayed on this pane.
        /// </summary>
        [DescriptionAttribute("This is the set of tab pages displayed on this pane"), CategoryAttribute("Appearance"), BrowsableAttribute(true)]
        public override TabPage CurrentTabPage
        {
            get
            {
                // Returns null when the tab control has no pages left, for example after Init
                // removes every inactive page.
                return tabControlIndustrialProtocols.SelectedTab;
            }
        }

        /// <summary>
        /// Builds the layout and the parameter list from the manager's main setup. It can run again
        /// on each Manager assignment, which is why it both adds and removes tab pages and
        /// reparents panels rather than assuming the designer layout.
        /// </summary>
        private void Init()
        {
            SetupTree setup = mManager.SetupContainer.MainSetup;

            // Clearing first keeps repeated Init calls from piling up duplicate parameters and
            // table view nodes. A header node is then added ahead of any parameter rows.
            mContentParameters.Clear();
            ClearTableViewNodes();
            AddTableViewNode(new TableViewHeaderNode(this, (int)TableViewHeaderNodeCols.ParameterList));

            // Each panel must be initialized with the setup before GetParameters is called, since
            // the parameter arrays are read right after.
            industrialProtocolsEtherNetIP.Init(setup, mManager);
            industrialProtocolsPROFINET.Init(setup, mManager);
            industrialProtocolsSLMPProtocol.Init(setup, mManager);
            industrialProtocolsModbusTCP.Init(setup, mManager);

            Array ethernetIPParameters = industrialProtocolsEtherNetIP.GetParameters().ToArray();
            Array profinetParameters = industrialProtocolsPROFINET.GetParameters().ToArray();
            Array slmpParameters = industrialProtocolsSLMPProtocol.GetParameters().ToArray();
            Array modbustParameters = industrialProtocolsModbusTCP.GetParameters().ToArray();
            // Counts panels that report at least one parameter. Example: EtherNet/IP 5, PROFINET
            // 0, SLMP 3, Modbus 0 gives 1+0+1+0 = 2, so the tabbed layout is used.
            int protocolCount = (ethernetIPParameters.Length > 0 ? 1 : 0) + (profinetParameters.Length > 0 ? 1 : 0) + (slmpParameters.Length > 0 ? 1 : 0) + (modbustParameters.Length > 0 ? 1 : 0);

            // On devices with this feature the count is forced to 0. The test below then fails, so
            // layout and parameter list stay as cleared above: no parameters are added.
            if (mManager.DeviceDetails.Supports(ApplicationFeature.MultipleIndustrialProtocols))
            {
                protocolCount = 0; 
            }

            // Nothing is rebuilt unless the device's industrial communication layer is
            // configurable and at least one panel has parameters.
            if ((mManager.DeviceDetails.IsCommLayerConfigurable(CommunicationLayerType.Industrial)) && (protocolCount > 0))
            {
                // Two or more panels with parameters get the tab layout; exactly one uses the
                // group box layout.
                if (protocolCount > 1)
                {
                    // multiple protocol dialog
                    int tabPageIndex = 0;
                    // Starts from the current selection, so if no active panel reports its
                    // protocol enabled, the selected tab stays as it was.
                    TabPage selectedTabPage = tabControlIndustrialProtocols.SelectedTab;

                    groupBoxIndustrialProtocols.Visible = false;
                    tabControlIndustrialProtocols.Visible = true;

                    // Removes the group box from the panel so that only the tab control fills it.
                    panelIndustrialProtocols.Controls.Clear();
                    panelIndustrialProtocols.Controls.Add(tabControlIndustrialProtocols);

                    // Active decides whether a panel gets a tab and contributes parameters.
                    // Parameters are appended in the order EtherNet/IP, PROFINET, SLMP, Modbus
                    // TCP.
                    if (industrialProtocolsEtherNetIP.Active)
                    {
                        mContentParameters.AddRange(ethernetIPParameters);

                        // A previous single-protocol Init may have moved this panel into the group
                        // box. A WinForms control has one parent, so adding it back here takes it
                        // out of the group box.
                        if (!tabPageEtherNetIP.Controls.Contains(industrialProtocolsEtherNetIP))
                        {
                            tabPageEtherNetIP.Controls.Add(industrialProtocolsEtherNetIP); 
                        }

                        if (!tabControlIndustrialProtocols.Controls.Contains(tabPageEtherNetIP))
                        {
                            tabControlIndustrialProtocols.Controls.Add(tabPageEtherNetIP);
                            // The index advances only when a page is re-inserted, so re-added
                            // pages are placed in front in this fixed order.
                            tabControlIndustrialProtocols.Controls.SetChildIndex(tabPageEtherNetIP, tabPageIndex++);
                        }

                        // Later enabled protocols overwrite this choice. If EtherNet/IP and Modbus
                        // TCP are both enabled, the Modbus TCP tab ends up selected.
                        if (industrialProtocolsEtherNetIP.ProtocolEnabled())
                        {
                            selectedTabPage = tabPageEtherNetIP;
                        }
                    }
                    else
                    {
                        // Inactive protocols lose their tab. The page object is kept, so a later
                        // Init can add it back.
                        if (tabControlIndustrialProtocols.Controls.Contains(tabPageEtherNetIP))
                        {
                            tabControlIndustrialProtocols.Controls.Remove(tabPageEtherNetIP);
                        }                       
                    }

                    if (industrialProtocolsPROFINET.Active)
                    {
                        mContentParameters.AddRange(profinetParameters);

                        if (!tabPagePROFINET.Controls.Contains(industrialProtocolsPROFINET))
                        {
                            tabPagePROFINET.Controls.Add(industrialProtocolsPROFINET); 
                        }

                        if (!tabControlIndustrialProtocols.Controls.Contains(tabPagePROFINET))
                        {
                            tabControlIndustrialProtocols.Controls.Add(tabPagePROFINET);
                            tabControlIndustrialProtocols.Controls.SetChildIndex(tabPagePROFINET, tabPageIndex++); 
                        }

                        if (industrialProtocolsPROFINET.ProtocolEnabled())
                        {
                            selectedTabPage = tabPagePROFINET;
                        }
                    }
                    else
                    {
                        if (tabControlIndustrialProtocols.Controls.Contains(tabPagePROFINET))
                        {
                            tabControlIndustrialProtocols.Controls.Remove(tabPagePROFINET);
                        }
                    }

                    if (industrialProtocolsSLMPProtocol.Active)
                    {
                        mContentParameters.AddRange(slmpParameters);

                        if (!tabPageSLMPProtocol.Controls.Contains(industrialProtocolsSLMPProtocol))
                        {
                            tabPageSLMPProtocol.Controls.Add(industrialProtocolsSLMPProtocol);
                        }

                        if (!tabControlIndustrialProtocols.Controls.Contains(tabPageSLMPProtocol))
                        {
                            tabControlIndustrialProtocols.Controls.Add(tabPageSLMPProtocol);
                            tabControlIndustrialProtocols.Controls.SetChildIndex(tabPageSLMPProtocol, tabPageIndex++);
                        }

                        if (industrialProtocolsSLMPProtocol.ProtocolEnabled())
                        {
                            selectedTabPage = tabPageSLMPProtocol;
                        }
                    }
                    else
                    {
                        if (tabControlIndustrialProtocols.Controls.Contains(tabPageSLMPProtocol))
                        {
                            tabControlIndustrialProtocols.Controls.Remove(tabPageSLMPProtocol);
                        }
                    }

                    if (industrialProtocolsModbusTCP.Active)
                    {
                        mContentParameters.AddRange(modbustParameters);

                        if (!tabPageModbusTCP.Controls.Contains(industrialProtocolsModbusTCP))
                        {
                            tabPageModbusTCP.Controls.Add(industrialProtocolsModbusTCP);
                        }

                        if (!tabControlIndustrialProtocols.Controls.Contains(tabPageModbusTCP))
                        {
                            tabControlIndustrialProtocols.Controls.Add(tabPageModbusTCP);
                            tabControlIndustrialProtocols.Controls.SetChildIndex(tabPageModbusTCP, tabPageIndex++);
                        }

                        if (industrialProtocolsModbusTCP.ProtocolEnabled())
                        {
                            selectedTabPage = tabPageModbusTCP;
                        }
                    }
                    else
                    {
                        if (tabControlIndustrialProtocols.Controls.Contains(tabPageModbusTCP))
                        {
                            tabControlIndustrialProtocols.Controls.Remove(tabPageModbusTCP);
                        }
                    }

                    // set display client area by selected tabPage
                    if (selectedTabPage != null)
                    {
                        // Changing SelectedTab raises SelectedIndexChanged, which reaches the
                        // manager because mManager is already set when Init runs.
                        tabControlIndustrialProtocols.SelectedTab = selectedTabPage;
                    }
                }
                else
                {
                    // single protocol dialog
                    groupBoxIndustrialProtocols.Visible = true;
                    // Hides the tab control. Clearing the panel below also detaches it, leaving
                    // the group box as the only content.
                    tabControlIndustrialProtocols.Visible = false;

                    panelIndustrialProtocols.Controls.Clear();
                    panelIndustrialProtocols.Controls.Add(groupBoxIndustrialProtocols);

                    // Every active panel is added to the group box and thereby leaves its tab
                    // page. If several panels were active they would all be added here, docked on
                    // top of each other.
                    if (industrialProtocolsEtherNetIP.Active)
                    {
                        mContentParameters.AddRange(ethernetIPParameters);
                        groupBoxIndustrialProtocols.Controls.Add(industrialProtocolsEtherNetIP);
                    }

                    if (industrialProtocolsPROFINET.Active)
                    {
                        mContentParameters.AddRange(profinetParameters);
                        groupBoxIndustrialProtocols.Controls.Add(industrialProtocolsPROFINET);
                    }

                    if (industrialProtocolsSLMPProtocol.Active)
                    {
                        mContentParameters.AddRange(slmpParameters);
                        groupBoxIndustrialProtocols.Controls.Add(industrialProtocolsSLMPProtocol);
                    }

                    if (industrialProtocolsModbusTCP.Active)
                    {
                        mContentParameters.AddRange(modbustParameters);
                        groupBoxIndustrialProtocols.Controls.Add(industrialProtocolsModbusTCP);
                    }
                }
            }
        }

        /// <summary>
        /// Lets each panel detach from the manager. A null setup is passed because the setup is no
        /// longer needed at teardown.
        /// </summary>
        private void UnInit()
        {
            industrialProtocolsEtherNetIP.UnInit(null, mManager);
            industrialProtocolsPROFINET.UnInit(null, mManager);
            industrialProtocolsSLMPProtocol.UnInit(null, mManager);
            industrialProtocolsModbusTCP.UnInit(null, mManager);
        }

        /// <summary>
        /// Matches the page's Name with case-sensitive string equality. Only pages currently in the
        /// tab control are searched, so a tab removed by Init is reported as missing.
        /// </summary>
        public override bool SetCurrentTabPageByName(string tabPageName)
        {
            foreach (TabPage tabPage in tabControlIndustrialProtocols.TabPages)
            {
                if (tabPage.Name.Equals(tabPageName))
                {
                    tabControlIndustrialProtocols.SelectTab(tabPage);
                    return true;
                }
            }
            Debug.print(this, 1, string.Format("*** Error: could not select IndustrialProtocols's tab page by name: {0}. No such tab exists.", tabPageName));
            return false;
        }

        /// <summary>
        /// Gets and sets the Manager member of this dialog. This object provides all the actual background funtionality of the Setup Tool.
        /// It is analgous to the Model from the MVC pattern.
        /// </summary>
        public override ManagerBase Manager
        {
            get 
            {
                return mManager;
            }
            set
            {
                // A non-null manager is stored first, because Init reads it. Init runs only when a
                // setup container exists, so a manager without one leaves the old layout in place.
                if (value != null)
                {
                    mManager = value;
                          
                    if (mManager.SetupContainer!=null)
                    {
                        Init();
                    }
                }
                else
                {
                    // Clearing an already null manager does nothing. Otherwise the panels are
                    // uninitialized while the old manager is still reachable, and only then is the
                    // field cleared.
                    if (mManager != null)
                    {
                        UnInit();
                        mManager = null;
                    }
                }
            }
        }
        
        /// <summary>
        /// Overridden as a no-op: this dialog does not react to subscribed parameter changes
        /// itself.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
        }

        #endregion
        #region virtual editing functions: Cut, Paste and Copy

        
        /// <summary>
        /// This removes the text from any selected editable control(s), placing it in a system-wide repository called the clipboard.
        /// </summary>
        [DescriptionAttribute("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."), BrowsableAttribute(false), ReadOnlyAttribute(true)]
        public override void Cut()
        {
            // Forwards to all four panels whether or not they are active or visible; each panel
            // decides what its editing command affects.
            industrialProtocolsEtherNetIP.Cut();
            industrialProtocolsPROFINET.Cut();
            industrialProtocolsSLMPProtocol.Cut();
            industrialProtocolsModbusTCP.Cut();
        }

        /// <summary>
        /// This copies the selected text in any editable control(s) to a system-wide repository, the clipboard.
        /// </summary>
        [DescriptionAttribute("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."), BrowsableAttribute(false), ReadOnlyAttribute(true)]
        public override void Copy()
        {
            // Same forwarding as Cut, applied to Copy on all four panels.
            industrialProtocolsEtherNetIP.Copy();
            industrialProtocolsPROFINET.Copy();
            industrialProtocolsSLMPProtocol.Copy();
            industrialProtocolsModbusTCP.Copy();
        }
        /// <summary>
        /// This replaces the currently selected text in any editable control(s) with the text currently contained on the clipboard.
        /// If no text is selected, it inserts the clipboard text at the current cursor position.
        /// </summary>
        [DescriptionAttribute("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."), BrowsableAttribute(false), ReadOnlyAttribute(true)]
        public override void Paste()
        {
            // Same forwarding as Cut, applied to Paste on all four panels.
            industrialProtocolsEtherNetIP.Paste();
            industrialProtocolsPROFINET.Paste();
            industrialProtocolsSLMPProtocol.Paste();
            industrialProtocolsModbusTCP.Paste();
        }

        #endregion
        #region Help methods

        /// <summary>
        /// Entering a panel resets its local reboot flag. The matching Leave handler then reports
        /// only changes made during this visit.
        /// </summary>
        private void industrialProtocolsEtherNetIP_Enter(object sender, System.EventArgs e)
        {
            industrialProtocolsEtherNetIP.ClearLocalRebootFlag();
        }

        private void industrialProtocolsEtherNetIP_Leave(object sender, System.EventArgs e)
        {
            // AnyParameterChanges is set to false on every panel by the designer. Once edits set
            // it true, leaving the panel asks the manager to raise a reboot request with this
            // dialog as the source.
            if (industrialProtocolsEtherNetIP.AnyParameterChanges)
            {
                mManager.FireRebootRequested(this);
            }
        }

        private void industrialProtocolsPROFINET_Enter(object sender, System.EventArgs e)
        {
            // Same Enter reset for the PROFINET panel, paired with its Leave check below.
            industrialProtocolsPROFINET.ClearLocalRebootFlag();
        }

        private void industrialProtocolsPROFINET_Leave(object sender, System.EventArgs e)
        {
            if (industrialProtocolsPROFINET.AnyParameterChanges)
            {
                mManager.FireRebootRequested(this);
            }
        }

        /// <summary>
        /// Same Enter reset for the SLMP panel, paired with its Leave check below.
        /// </summary>
        private void industrialProtocolsSLMPProtocol_Enter(object sender, System.EventArgs e)
        {
            industrialProtocolsSLMPProtocol.ClearLocalRebootFlag();
        }

        private void industrialProtocolsSLMPProtocol_Leave(object sender, System.EventArgs e)
        {
            if (industrialProtocolsSLMPProtocol.AnyParameterChanges)
            {
                mManager.FireRebootRequested(this);
            }
        }

        /// <summary>
        /// Same Enter reset for the Modbus TCP panel, paired with its Leave check below.
        /// </summary>
        private void industrialProtocolsModbusTCP_Enter(object sender, System.EventArgs e)
        {
            industrialProtocolsModbusTCP.ClearLocalRebootFlag();
        }

        private void industrialProtocolsModbusTCP_Leave(object sender, System.EventArgs e)
        {
            if (industrialProtocolsModbusTCP.AnyParameterChanges)
            {
                mManager.FireRebootRequested(this);
            }
        }

        #endregion
        #region Event handlers
        /// <summary>
        /// Selection changes can occur before a manager is assigned, for example during designer
        /// setup, so they are forwarded only when mManager exists.
        /// </summary>
        private void tabControlIndustrialProtocols_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (mManager != null)
            {
                mManager.OnTabIndexChanged(this, e);
            }
        }

        #endregion
    }
}
