/*
 * Hosts the light and camera settings pane: it wraps a LightSettingsAdvanced control in two scroll
 * panels, registers three settings dialogs and shows camera images in that control's viewer. When
 * a manager is assigned through the Manager property, Init looks up two boolean parameters and
 * subscribes to frame, snapshot and history events; setting the property to null runs UnInit,
 * which removes them again. Every incoming frame or snapshot goes through UpdateViewerImage, which
 * keeps the image while the pane is hidden and shows it on VisibleChanged. A 20 ms timer drives
 * repeated live-stream requests through DoLiveStreamFrame while live display is on. The menu icons
 * are chosen by the connected device's ID from icons that the constructor loads out of embedded
 * resources.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.IO;
using System.Media;

using Cognex.GalnoRia.DataMan.UI.Resources;
using static Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    public class LightSettingsPane : Cognex.GalnoRia.DataMan.UI.Panes.PaneBase, Cognex.GalnoRia.DataMan.UIBase.ISnapshotViewer
    {
        #region Data members
        /// <summary>
        /// Parameter paths that Init passes to mManager.CurrentParameter; the results are cached in
        /// the two BooleanParameter fields below.
        /// </summary>
        string liveDisplayEnabledPathId = "/Communication/Interfaces/Input/Live image display";
        string focusFeedbackPathId = "/Decoder/Focus feedback";

        /// <summary>
        /// The same three dialogs as in Dialogs, kept as an array for the InitDialogs calls in Init
        /// and SetLanguage.
        /// </summary>
        private PaneDialogBase[] mPaneDialogs;
        /// <summary>
        /// Both parameters stay null until Init runs, or when the manager has no parameter at the
        /// path, so every reader checks for null before reading Value.
        /// </summary>
        private BooleanParameter liveDisplayEnabledParameter;
        private BooleanParameter focusFeedbackParameter;
        private ManagerBase mManager;
        /// <summary>
        /// Drives the live-stream loop: each Tick stops it and requests one frame, and it is
        /// started again only while live display is on.
        /// </summary>
        private System.Windows.Forms.Timer timerFastLiveStream;
        /// <summary>
        /// Most recent image handed to UpdateViewerImage, kept so it can be shown when the pane
        /// becomes visible; Reset clears it together with the flag.
        /// </summary>
        private Snapshot latestSnapshot;
        private bool latestSnapshotChanged;

        /// <summary>
        /// One icon field per device family, filled by the constructor's resource loop; a field
        /// stays null if its resource stream is not found, and MenuItemIcon / MenuItemIconGr return
        /// that null when the device matches.
        /// </summary>
        private Icon dm700Icon;
        private Icon dm700IconGr;
        private Icon dm8000Icon;
        private Icon dm8000IconGr;
        private Icon dm8050Icon;
        private Icon dm8050IconGr;
        private Icon dm8020Icon;
        private Icon dm8020IconGr;
        private Icon dm8600Icon;
        private Icon dm8600IconGr;
        private Icon dm9500Icon;
        private Icon dm9500IconGr;
        private Icon dm500Icon;
        private Icon dm500IconGr;
        /// <summary>
        /// Only one icon is loaded for this device, so both icon getters return it.
        /// </summary>
        private Icon dmAE50Icon;
        private Icon dm300Icon;
        private Icon dm300IconGr;
        private Icon dm503Icon;
        private Icon dm503IconGr;
        private Icon dm50Icon;
        private Icon dm50IconGr;
        private Icon dm60Icon;
        private Icon dm60IconGr;
        private Icon at70Icon;
        private Icon at70IconGr;
        #endregion //Data members

        /// <summary>
        /// Disposing the components container also disposes the tooltip and the live-stream timer,
        /// because InitializeComponent created both inside it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
  
        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.Panel panelMid;
        private LightSettingsAdvanced lightSettingsAdvanced;
        private System.Windows.Forms.ToolTip toolTip1;
        private ROIDialog roiDialog;
        private FocusSettingsDialog focusSettingsDialog;
        private ImageFilteringDialog imageFilteringDialog;
       
       

        /// <summary>
        /// Builds the two nested panels: panelBack scrolls and sits 40 pixels below the top, and
        /// panelMid is docked to its top; OnLayout later resizes both to the settings control's
        /// size.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LightSettingsPane));
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelMid = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timerFastLiveStream = new System.Windows.Forms.Timer(this.components);
            this.panelBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.AutoScroll = true;
            this.panelBack.Controls.Add(this.panelMid);
            this.panelBack.Location = new System.Drawing.Point(0, 40);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(464, 584);
            this.panelBack.TabIndex = 5;
            // 
            // panelMid
            // 
            this.panelMid.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMid.Location = new System.Drawing.Point(0, 0);
            this.panelMid.Name = "panelMid";
            this.panelMid.Size = new System.Drawing.Size(464, 568);
            this.panelMid.TabIndex = 6;
            // 
            // timerFastLiveStream
            // 
            this.timerFastLiveStream.Interval = 20;
            this.timerFastLiveStream.Tick += new System.EventHandler(this.timerFastLiveStream_Tick);
            // 
            // LightSettingsPane
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "LightSettingsPane";
            this.Size = new System.Drawing.Size(464, 624);
            this.VisibleChanged += new System.EventHandler(this.LightSettingsPane_VisibleChanged);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Component Designer generated code

        #region Constructors
        /// <summary>
        /// Order inside the constructor matters: InitializeComponent must run first because the
        /// settings control is added to panelMid, and the dialogs must exist before mPaneDialogs is
        /// built from them.
        /// </summary>
        public LightSettingsPane(Cognex.GalnoRia.DataMan.UIBase.IMainGuiManager mainGuiManager)

            : base(mainGuiManager)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.Text = this.TitleText = UIResources.GetString("LightAndCameraSettingsPaneName");
            this.Name = UIResources.GetString("LightAndCameraSettingsPaneNameEnglish");
            
            //the order in which dlgs are added to Dialogs is the order in which they
            //are placed in the Settings Dialog
            this.Dialogs = new Dictionary<String, PaneDialogBase>();
            this.DialogNamesOrdered = new List<String>();

            roiDialog = new ROIDialog();
            // Dialogs is keyed by each dialog's Text, so two dialogs with the same Text would make
            // Dictionary.Add throw an ArgumentException.
            Dialogs.Add(roiDialog.Text, roiDialog);
            DialogNamesOrdered.Add(roiDialog.Text);

            focusSettingsDialog = new FocusSettingsDialog();
            Dialogs.Add(focusSettingsDialog.Text, focusSettingsDialog);
            DialogNamesOrdered.Add(focusSettingsDialog.Text);
      
            imageFilteringDialog = new ImageFilteringDialog();
            Dialogs.Add(imageFilteringDialog.Text, imageFilteringDialog);
            DialogNamesOrdered.Add(imageFilteringDialog.Text);

            //populate and style this pane's contents
            lightSettingsAdvanced = new LightSettingsAdvanced();
            panelMid.Controls.Add(lightSettingsAdvanced);
            lightSettingsAdvanced.Location = new Point(0, 0);

            // Filled after all three dialogs exist so that none of the entries is null.
            mPaneDialogs = new Cognex.GalnoRia.DataMan.UI.Panes.PaneDialogBase[] { roiDialog, focusSettingsDialog, imageFilteringDialog };

           
            /*************** Icon Loading in C# ***************/
            //C# cannot include another language's dll as a resource
            Assembly thisExe;
            thisExe = System.Reflection.Assembly.GetExecutingAssembly();

            // Each name is appended to a fixed namespace prefix to form the manifest resource
            // name; a missing resource yields a null stream and that icon is skipped.
            string[] imageResources = { "DM700.ico", "DM700gr.ico", "DM8000.ico", "DM8000gr.ico", "DM8050.ico", "DM8050gr.ico","DM8020.ico", "DM8020gr.ico",
                                           "DM8600.ico", "DM8600gr.ico", "DM9500.ico", "DM9500gr.ico","DM500top.ico","DM500topgr.ico","DMAE50.ico",
                                           "DM300top.ico","DM300topgr.ico","DM503.ico","DM503gr.ico","DM50.ico","DM50gr.ico","DM60.ico","DM60gr.ico","AT70.ico",
                                        "AT70gr.ico" };

            if (thisExe != null)
            {
                foreach (String imageName in imageResources)
                {
                    // The using block disposes the stream once the Icon has been built from it.
                    using (System.IO.Stream iconStream = thisExe.GetManifestResourceStream("Cognex.GalnoRia.DataMan.UI.Images.Icons.treeview." + imageName))
                    {
                        if (iconStream != null)
                        {
                            // Prefix tests pick the icon field; a name ending in "gr.ico" goes to
                            // the Gr field. For example "DM503gr.ico" does not start with "DM500",
                            // so it falls through to the DM503 branch and sets dm503IconGr.
                            if (imageName.StartsWith("DM700"))
                            {
                                if (imageName.EndsWith("gr.ico"))
                                    this.dm700IconGr = new System.Drawing.Icon(iconStream);
                                else
                                    this.dm700Icon = new System.Drawing.Icon(iconStream);
                            }
                            else if (imageName.StartsWith("DM8000"))
                            {
                                if (imageName.EndsWith("gr.ico"))
                                    this.dm8000IconGr = new System.Drawing.Icon(iconStream);
                                else
                                    this.dm8000Icon = new System.Drawing.Icon(iconStream);
                            }
                            else if (imageName.StartsWith("DM8050"))
                            {
                                if (imageName.EndsWith("gr.ico"))
                                    this.dm8050IconGr = new System.Drawing.Icon(iconStream);
                                else
                                    this.dm8050Icon = new System.Drawing.Icon(iconStream);
                            }
                            else if (imageName.StartsWith("DM8020"))
                            {
                                if (imageName.EndsWith("gr.ico"))
                                    this.dm8020IconGr = new System.Drawing.Icon(iconStream);
                                else
                                    this.dm8020Icon = new System.Drawing.Icon(iconStream);
                            }
                            else if (imageName.StartsWith("DM8600"))
                            {
                                if (imageName.EndsWith("gr.ico"))
                                    this.dm8600IconGr = new System.Drawing.Icon(iconStream);
                                else
                                    this.dm8600Icon = new System.Drawing.Icon(iconStream);
                            }
                            else if (imageName.StartsWith("DM9500"))
                            {
                                if (imageName.EndsWith("gr.ico"))
                                    this.dm9500IconGr = new System.Drawing.Icon(iconStream);
                                else
                                    this.dm9500Icon = new System.Drawing.Icon(iconStream);
                            }
                            else if (imageName.StartsWith("DM500"))
                            {
                                // "DM500top.ico" and "DM500topgr.ico" reach this branch through
                                // the DM500 prefix.
                                if (imageName.EndsWith("gr.ico"))
                                    this.dm500IconGr = new System.Drawing.Icon(iconStream);
                                else
                                    this.dm500Icon = new System.Drawing.Icon(iconStream);
                            }
                            else if (imageName.StartsWith("DMAE50"))
                            {
                               
                                this.dmAE50Icon = new System.Drawing.Icon(iconStream);
                                
                            }
                            else if (imageName.StartsWith("DM300"))
                            {
                                if (imageName.EndsWith("gr.ico"))
                                    this.dm300IconGr = new System.Drawing.Icon(iconStream);
                                else
                                    this.dm300Icon = new System.Drawing.Icon(iconStream);
                            }
                            else if (imageName.StartsWith("DM503"))
                            {
                                if (imageName.EndsWith("gr.ico"))
                                    this.dm503IconGr = new System.Drawing.Icon(iconStream);
                                else
                                    this.dm503Icon = new System.Drawing.Icon(iconStream);
                            }
                            else if (imageName == "DM50.ico")
                            {
                                this.dm50Icon = new System.Drawing.Icon(iconStream);
                            }
                            else if (imageName == "DM50gr.ico")
                            {
                                this.dm50IconGr = new System.Drawing.Icon(iconStream);
                            }
                            else if (imageName == "DM60.ico")
                            {
                                this.dm60Icon = new System.Drawing.Icon(iconStream);
                            }
                            else if (imageName == "DM60gr.ico")
                            {
                                this.dm60IconGr = new System.Drawing.Icon(iconStream);
                            }
                            else if (imageName =="AT70.ico")
                            {
                                this.at70Icon = new System.Drawing.Icon(iconStream);
                            }
                            else if (imageName == "AT70gr.ico")
                            {
                                this.at70IconGr = new System.Drawing.Icon(iconStream);
                            }
                        }
                    }
                }
            }
        }

        #endregion Constructors

        #region Methods
        /// <summary>
        /// Refreshes the localized title, re-initializes the dialogs with the flag set to true and
        /// passes the change on to the settings control; it reads mManager, which is null until a
        /// manager has been assigned.
        /// </summary>
        public override void SetLanguage()
        {
            this.Text = this.TitleText = UIResources.GetString("LightAndCameraSettingsPaneName");
            InitDialogs(mPaneDialogs, mManager, true);
            lightSettingsAdvanced.SetLanguage();
        }

        /// <summary>
        /// The order of the list is header first, then the settings control's nodes, then whatever
        /// the base pane adds.
        /// </summary>
        public override List<TableViewNode> GetTableViewNodes()
        {
            List<TableViewNode> result = new List<TableViewNode>();

            result.Add(new TableViewHeaderNode(this, 0));

            result.AddRange(lightSettingsAdvanced.GetTableViewNodes());

            result.AddRange(base.GetTableViewNodes());

            return result;
        }

        /// <summary>
        /// Requests one live-stream frame from the manager. Cases: visible pane, request; hidden
        /// with focus feedback on, nothing; hidden with feedback off and live display on, request;
        /// hidden with both off, nothing. The src argument is not read.
        /// </summary>
        private void DoLiveStreamFrame(int src)
        {
            if (mManager == null)
                return;

            bool liveDisplayEnabled = liveDisplayEnabledParameter != null && liveDisplayEnabledParameter.Value;
            bool focusFeedbackEnabled = focusFeedbackParameter != null && focusFeedbackParameter.Value;

            //if the pane is not visible do not do a livestream grap because if focus
            //feedback is enabled then a grab will show up as part of focus feedback
            // in Hornet firmware means the light will go off for half a second.
            if (!this.Visible && focusFeedbackEnabled)
                return;
          
           
           
            if (this.Visible || liveDisplayEnabled)
            {
                // The worker is started without waiting for it here; the frame comes back through
                // LiveStreamFrameArrived and then UpdateViewerImage.
                ManagerBase.LiveStreamFrameWorker worker = mManager.GetLiveStreamFrameWorker(false, false);
                worker.StartWorker();
                // Lets pending window messages run before the timer is restarted.
                Application.DoEvents();

                // Restarting the timer here keeps the loop alive even if no frame arrives;
                // UpdateViewerImage stops and restarts it again when one does.
                if (liveDisplayEnabledParameter != null && liveDisplayEnabledParameter.Value)
                    timerFastLiveStream.Start();
            }
            
           
        }

        /// <summary>
        /// Shows an image that arrived while the pane was hidden. latestSnapshotChanged is cleared
        /// only by Reset, so every later show redraws the stored snapshot again.
        /// </summary>
        private void LightSettingsPane_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible && latestSnapshotChanged)
                UpdateViewerImage(latestSnapshot);
        }

        /// <summary>
        /// Single path for both live frames and snapshots. While hidden it only stores the image
        /// and returns; while visible it stops the timer, shows the image, restarts the timer if
        /// live display is on and raises ImageDisplayed.
        /// </summary>
        private void UpdateViewerImage(Snapshot snapshot)
        {
            // Guards against events that reach the pane after it has been disposed.
            if (IsDisposed)
                return;

            latestSnapshot = snapshot;
            latestSnapshotChanged = true;
            if (!Visible)
                return;

            timerFastLiveStream.Stop();

            // A null snapshot leaves the viewer's current image in place, but the timer restart
            // and ImageDisplayed still happen.
            if (snapshot != null)
                lightSettingsAdvanced.LSViewer.Snapshot = snapshot;

            if (liveDisplayEnabledParameter != null && liveDisplayEnabledParameter.Value)
                timerFastLiveStream.Start();
            OnImageDisplayed(EventArgs.Empty);

        }

        /// <summary>
        /// Live-stream frames and full snapshots go through the same display path, so both update
        /// the cache and the viewer in the same way.
        /// </summary>
        private void mManager_LiveStreamFrameArrived(ManagerBase.LiveStreamFrameArgs e)
        {
            UpdateViewerImage(e.LiveStreamFrame);
        }


        private void mManager_SnapshotArrived(object sender, SnapShotEventArgs e)
        {
            UpdateViewerImage(e.Snapshot);
        }

        /// <summary>
        /// Stops the live loop and drops both the displayed and the stored image, so a later
        /// VisibleChanged has nothing to redraw. Called when image history is cleared and from
        /// UnInit.
        /// </summary>
        override public void Reset()
        {
            timerFastLiveStream.Stop();
            lightSettingsAdvanced.LSViewer.Snapshot = null;
            latestSnapshot = null;
            latestSnapshotChanged = false;
        }
        #endregion //Methods

        #region Manager
        /// <summary>
        /// Requires mManager to be set; the Manager setter calls it only after assigning the field
        /// and only when SetupContainer is not null.
        /// </summary>
        private void Init()
        {
            //pick up the live livestream pathids
            liveDisplayEnabledParameter = (BooleanParameter)mManager.CurrentParameter(liveDisplayEnabledPathId);
            // The explicit cast lets a null result through but would throw InvalidCastException if
            // the path held a parameter of a different type.
            if (liveDisplayEnabledParameter != null)
            {
                liveDisplayEnabledParameter.ValueChanged += liveDisplayEnabledParameter_ValueChanged;
            }

            focusFeedbackParameter = (BooleanParameter)mManager.CurrentParameter(focusFeedbackPathId);
            if (focusFeedbackParameter != null)
            {
                focusFeedbackParameter.ValueChanged += focusFeedbackParameter_ValueChanged;
            }

            // UnInit removes these subscriptions with newly built delegates; that works because
            // delegate equality compares the target and the method.
            mManager.LiveStreamFrameArrived += new ManagerBase.LiveStreamFrameHandler(mManager_LiveStreamFrameArrived);
            mManager.SnapshotArrived += new SnapShotHandler(mManager_SnapshotArrived);
            // ImageHistoryCleared is subscribed through the ReadResultHistory type rather than an
            // instance, so it stays attached to this pane until UnInit removes it.
            ReadResultHistory.ImageHistoryCleared += new EventHandler(ReadResultHistory_ImageHistoryCleared);

            InitDialogs(mPaneDialogs, mManager, false);
            lightSettingsAdvanced.Init(mManager);
        }

        /// <summary>
        /// Clearing the image history also clears this pane's viewer and its stored snapshot.
        /// </summary>
        void ReadResultHistory_ImageHistoryCleared(object sender, EventArgs e)
        {
            Reset();
        }
   
        void focusFeedbackParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // DoLiveStreamFrame returns early while the pane is hidden and focus feedback is on.
            // When feedback is switched off and live display is on, this call restarts the stream.
            if (liveDisplayEnabledParameter.Value)
                DoLiveStreamFrame(3);
        }

        /// <summary>
        /// Turning live display on starts the frame loop; turning it off needs no call, because the
        /// timer is restarted only while Value is true.
        /// </summary>
        void liveDisplayEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (liveDisplayEnabledParameter.Value)
                DoLiveStreamFrame(3);
        }

        /// <summary>
        /// Reverses Init. It runs while mManager is still set, because the Manager setter clears
        /// the field only after this returns, so lightSettingsAdvanced.UnInit still receives the
        /// manager.
        /// </summary>
        private void UnInit()
        {
            if (liveDisplayEnabledParameter != null)
            {
                liveDisplayEnabledParameter.ValueChanged -= liveDisplayEnabledParameter_ValueChanged;
            }

            if (focusFeedbackParameter != null)
            {
                focusFeedbackParameter.ValueChanged -= focusFeedbackParameter_ValueChanged;
            }

            if(mManager != null)
            {
                mManager.LiveStreamFrameArrived -= new ManagerBase.LiveStreamFrameHandler(mManager_LiveStreamFrameArrived);
                mManager.SnapshotArrived -= new SnapShotHandler(mManager_SnapshotArrived);
            }
            ReadResultHistory.ImageHistoryCleared -= new EventHandler(ReadResultHistory_ImageHistoryCleared);
            Reset();

            lightSettingsAdvanced.UnInit(mManager);
            UnInitPaneBase();
    
        }


        #endregion Manager
        /// <summary>
        /// Sizes both panels to the settings control, then sizes the pane from the values
        /// GetLargestRightValue and GetLargestBottomValue return for it. The null check covers
        /// layouts that happen inside InitializeComponent, before the control is created.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            if (lightSettingsAdvanced != null)
            {
                Size size = lightSettingsAdvanced.Size;
                panelBack.Size = size;
                panelMid.Size = size;

                int width = GetLargestRightValue(this);
                int height = GetLargestBottomValue(this);

                this.Size = new Size(width, height);
            }
            base.OnLayout (levent);
        }

        [Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override Cognex.GalnoRia.DataMan.UIBase.ManagerBase Manager
        {
            // A non-null value is stored and Init runs only if SetupContainer is present; null
            // with a manager held runs UnInit and then clears the field; null with no manager held
            // does nothing.
            set
            {
                if (value != null)
                {
                    mManager = value;
                    if (mManager.SetupContainer != null)
                    {
                        this.Init();
                    }
                }
                else if(mManager!=null)
                {
                    UnInit();
                    mManager = null;
                }
            }
            get
            {
                return mManager;
            }
        }



        /// <summary>
        /// The pane exposes the settings control's parameter list as its own.
        /// </summary>
        public override System.Collections.ArrayList ContentParameters
        {
            get
            {
                return this.lightSettingsAdvanced.ContentParameters;
            }
        }

        [Description("This is the dockstyle that the pane was designed to have"),
        Category("Layout"),
        Browsable(true)]
        public override System.Windows.Forms.DockStyle RecommendedDockStyle
        {
            get
            {
                return DockStyle.None;
            }
        }

        [Description("This is the Image of the pane as it should appear in the applications menu"),
        Browsable(true),
        Category("Appearance")]
        public override Icon MenuItemIcon
        {
            get
            {
                // Checks run top to bottom and the first matching device ID wins; a device
                // matching none falls back to the base icon. This getter reads mManager without a
                // null check.
                if (mManager.IsDeviceIDOneOf(Cognex.GalnoRia.DataMan.Data.DeviceID.DM_AE50_HRT_A))
                    return this.dmAE50Icon;

                else if (mManager.IsDeviceIDOneOf(DeviceID.DM_8050_CMOS_A, 
                    DeviceID.DM_8050_COLOR_RGB_A, DeviceID.DM_8050_CMOS_RGB_A, DeviceID.DM_8050_COLOR_A))
                    return this.dm8050Icon;
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM_8020_CMOS_A, 
                    DeviceID.DM_8020_COLOR_RGB_A, DeviceID.DM_8020_CMOS_RGB_A, DeviceID.DM_8020_COLOR_A))
                    return this.dm8020Icon;
                else if (mManager.IsDeviceIDOneOf(
                    DeviceID.DM_8600_CMOS_A, DeviceID.DM_8600_COLOR_RGB_A,
                    DeviceID.DM_8600_CMOS_RGB_A, DeviceID.DM_8600_COLOR_A))
                    return this.dm8600Icon;
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM_8000_CL_X4_A, DeviceID.DM_8000_CL_X8_A, DeviceID.DM_8000_RS232_X2_A,
                                                    DeviceID.DM_8000_RS422_A, DeviceID.DM_8000_RS422_X2_A, DeviceID.DM_8000_XFRM_A))
                    return this.dm8000Icon;
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM_9500_PRM_RGB_A))
                    return this.dm9500Icon;
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM_700_PRM_A, DeviceID.DM_700_STAND_A))
                    return this.dm700Icon;
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM_500_HRT_A))
                    return this.dm500Icon;
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM_503_HRT_PRM_A))
                    return this.dm503Icon;
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM_50_HRT_A))
                    return this.dm50Icon;
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM_60_HRT_A))
                    return this.dm60Icon;
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM_AT70))
                    return this.at70Icon;
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM_300_HRT_A))
                    return this.dm300Icon;
                return base.MenuItemIcon;
            }
        }

        [Description("This is the Grey Image of the pane as it should appear in the applications menu"),
        Browsable(true),
        Category("Appearance")]
        public override Icon MenuItemIconGr
        {
            get
            {
                // Mirrors MenuItemIcon branch for branch but returns the Gr fields, except for the
                // DMAE50 device, which returns its single icon.
                if (mManager.IsDeviceIDOneOf(Cognex.GalnoRia.DataMan.Data.DeviceID.DM_AE50_HRT_A))
                    return this.dmAE50Icon;
                
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM_8050_CMOS_A, 
                    DeviceID.DM_8050_COLOR_RGB_A, DeviceID.DM_8050_CMOS_RGB_A, DeviceID.DM_8050_COLOR_A))
                    return this.dm8050IconGr;
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM_8020_CMOS_A, 
                    DeviceID.DM_8020_COLOR_RGB_A, DeviceID.DM_8020_CMOS_RGB_A, DeviceID.DM_8020_COLOR_A))
                    return this.dm8020IconGr;
                 else if (mManager.IsDeviceIDOneOf(
                    DeviceID.DM_8600_CMOS_A, DeviceID.DM_8600_COLOR_RGB_A,
                    DeviceID.DM_8600_CMOS_RGB_A, DeviceID.DM_8600_COLOR_A))
                    return this.dm8600IconGr;
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM_8000_CL_X4_A, DeviceID.DM_8000_CL_X8_A, DeviceID.DM_8000_RS232_X2_A,
                                                    DeviceID.DM_8000_RS422_A, DeviceID.DM_8000_RS422_X2_A, DeviceID.DM_8000_XFRM_A))
                    return this.dm8000IconGr;
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM_9500_PRM_RGB_A))
                    return this.dm9500IconGr;
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM_700_PRM_A, DeviceID.DM_700_STAND_A))
                    return this.dm700IconGr;
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM_500_HRT_A))
                    return this.dm500IconGr;
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM_503_HRT_PRM_A))
                    return this.dm503IconGr;
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM_50_HRT_A))
                    return this.dm50IconGr;
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM_60_HRT_A))
                    return this.dm60IconGr;
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM_AT70))
                    return this.at70IconGr;
                else if (mManager.IsDeviceIDOneOf(DeviceID.DM_300_HRT_A))
                    return this.dm300IconGr;
                return base.MenuItemIconGr;
            }
        }

        [Description("This indicates if the pane supports live display")]
        public override bool SupportsLiveDisplay
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Tab navigation is handed to the settings control; false is returned when that control
        /// does not exist.
        /// </summary>
        public override bool SetCurrentTabPageByName(string tabPageName)
        {
            if (this.lightSettingsAdvanced == null)
                return false;

            return this.lightSettingsAdvanced.SetCurrentTabPageByName(tabPageName);
        }

        /// <summary>
        /// Returns null when the settings control does not exist.
        /// </summary>
        public override TabPage CurrentTabPage
        {
            get
            {
                if (this.lightSettingsAdvanced != null)
                    return this.lightSettingsAdvanced.CurrentTabPage;

                return null;
            }
        }

        #region Cut, Copy, Paste Methods
      
       /// <summary>
       /// Cut, Copy and Paste are forwarded unchanged to the settings control.
       /// </summary>
       [Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Cut()
        {
            lightSettingsAdvanced.Cut();
        }

        [Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Copy()
        {
            lightSettingsAdvanced.Copy();
        }

        [Browsable(false), ReadOnly(true), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Paste()
        {
            lightSettingsAdvanced.Paste();
        }

        #endregion // Cut, Copy, Paste Methods

        #region ISnapshotViewer Members

        /// <summary>
        /// Stopping first keeps the 20 ms timer from firing again while a frame is still being
        /// requested; DoLiveStreamFrame decides whether to start it again.
        /// </summary>
        private void timerFastLiveStream_Tick(object sender, EventArgs e)
        {
            timerFastLiveStream.Stop();
            DoLiveStreamFrame(4);
        }
    
        /// <summary>
        /// Relabels worker progress before passing it on: for example Value 40 of Maximum 100 gives
        /// the transferring message, and 100 of 100 gives the connected message. Minimum, Maximum
        /// and Value are copied over unchanged.
        /// </summary>
        void snapshotWorker_ProgressChanged(object sender, TaskProgressArgs e)
        {
            if (IsDisposed)
                return;

            // Send the KeyMessage, based on the dynamics of the snapshot.
            string message = null;
            if (e.Value < e.Maximum)
                message = UIResources.GetString("StatusBarStatusTransferringImage");
            else
                message = UIResources.GetString("connectedString");

            TaskProgressArgs tpa = new TaskProgressArgs(e.Minimum, e.Maximum, e.Value, message);
            OnProgressChanged(tpa);
        }

        
        /// <summary>
        /// Saving is offered only while the settings control reports that its viewer shows an
        /// image.
        /// </summary>
        public bool ImageSaveEnabled
        {
            get
            {
                return lightSettingsAdvanced.ViewerImageDisplayed;
            }
        }

        /// <summary>
        /// Delegates to SnapshotViewerUtils with restrictToVisible false and scaleDown true, the
        /// image currently in the viewer and the progress handler above, which relabels transfer
        /// progress.
        /// </summary>
        public Snapshot GetSnapshot(bool fullRes, bool dragDrop, out bool fullResolutionFound)
        {
            bool restrictToVisible = false;
            bool scaleDown = true;
            Snapshot returnSnapshot = Cognex.GalnoRia.DataMan.UIBase.SnapshotViewerUtils.GetSnapshot(this, mManager, 
                fullRes, dragDrop, restrictToVisible, scaleDown, this.lightSettingsAdvanced.LSViewer.Snapshot, 
                snapshotWorker_ProgressChanged, out fullResolutionFound);
            return returnSnapshot;
        }


        #region Implementation moved to lightsettingsadvanced for lslistview
        
        /// <summary>
        /// The ISnapshotViewer zoom and size-mode members below are fixed: zoom is reported as
        /// disabled, the zoom calls do nothing and the size mode is always Fit.
        /// </summary>
        public bool ImageSizeModeSettingSupported
        {
            get { return false; }
        }

        #region Zoom Methods
        public bool ZoomOutEnabled
        {
            get { return false;  }
        }

        public bool ZoomInEnabled
        {
            get { return false; }
        }

        public void ZoomIn(Point centerPos)
        {
            return;
        }

        public void ZoomOut(Point centerPos)
        {
            return;
        }

        public void FitImage(Point centerPos)
        {
            return;
        }
        #endregion

        public SizeMode ImageSizeMode
        {
            get
            {
                return SizeMode.Fit;
            }
            // Assignments are ignored, so the getter keeps returning Fit.
            set
            {
                return;
            }
        }

        #endregion

        #region Event ImageDisplayed

        /// <summary>
        /// Raised by UpdateViewerImage after each update made while the pane is visible, including
        /// updates with a null snapshot.
        /// </summary>
        public event EventHandler ImageDisplayed;

        /// <summary>
        /// Copying the handler to a local before the null test would guard against a subscriber
        /// leaving between the test and the call; here the field is read twice.
        /// </summary>
        private void OnImageDisplayed(EventArgs e)
        {
            if (this.ImageDisplayed != null)
                this.ImageDisplayed(this, e);
        }
        #endregion

        #endregion
    }
}
