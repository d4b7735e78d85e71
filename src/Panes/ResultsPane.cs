/*
 * Hosts the results view of a reader setup tool: an image viewer with zoom and an optional burst
 * film strip, labels for the selected read result, a read result history grid, and buttons and
 * check boxes bound to device parameters. Assigning the Manager property drives the lifecycle. A
 * non-null manager that has a setup container runs Init, which looks up parameters by path, shows
 * or hides controls by which parameters exist, and subscribes to parameter, manager and history
 * events; assigning null runs UnInit, which detaches them. Reads, transferred images, live frames
 * and presentation graphics all flow into DisplayCurrentCodeRead and DisplaySnapshot, which share
 * latestSnapshot, the 500 ms viewer timer and the zoom factor. Code training runs on background
 * workers plus a 100 ms polling timer that waits on several thread events before clearing the
 * manager's training flag, and ResultsPane_Layout recomputes control positions from the current
 * width on every layout pass.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.Text;
    using System.Windows.Forms;
    using Cognex.GalnoRia.DataMan.Business;
    using static Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer;
    using Cognex.GalnoRia.DataMan.Data;
    using Cognex.GalnoRia.DataMan.DataObjects;
    using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
    using Cognex.GalnoRia.DataMan.UIBase;
    using Cognex.GalnoRia.DataMan.UIBase.Controls;
    using Cognex.GalnoRia.DataMan.Utils;
    using Cognex.GalnoRia.DataMan.UI.Resources;

    /// <summary>
    /// Pane showing the image viewer, the selected read result and the read result history.
    /// </summary>
    public partial class ResultsPane : PaneBase, IDeveloperMode, Cognex.GalnoRia.DataMan.UIBase.ISnapshotViewer
    {
        #region Fields

        /// <summary>
        /// Win32 virtual-key code of the Ctrl key, passed to GetAsyncKeyState in the setup button
        /// handlers to tell a Ctrl+click, which toggles one setup, from a plain click, which
        /// selects only that setup.
        /// </summary>
        private const int VK_CONTROL = 17;

        private System.ComponentModel.IContainer components;
        private ReadResultHistory readResultHistory;
        private System.Windows.Forms.Label labelFPS;
        private System.Windows.Forms.Label labelFPSTitle;
        private System.Windows.Forms.Panel panelFPS;
        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.Panel panelResultHistory;
        private System.Windows.Forms.Panel panelLastRead;
        private System.Windows.Forms.GroupBox groupBoxLastRead;
        private System.Windows.Forms.Label labelArrivalTime;
        private System.Windows.Forms.Label labelDataTitle;
        private System.Windows.Forms.Label labelArrivalTimeTitle;
        private System.Windows.Forms.Panel panelSplit_TransferImage_ResultHistory;
        private System.Windows.Forms.Panel panelPicBox;
        private Cognex.GalnoRia.DataMan.UIBase.Controls.Viewer viewer;
        private System.Windows.Forms.Panel panelTransferImage;
        private System.Windows.Forms.Panel panelSplit_TransferImage_LastRead;
        private System.Windows.Forms.ToolTip toolTipCode;
        private System.Windows.Forms.Panel panelSetups;
        private System.Windows.Forms.Button buttonXP1;
        private System.Windows.Forms.Button buttonXP2;
        private System.Windows.Forms.Button buttonXP3;
        private System.Windows.Forms.Button buttonXP4;
        private System.Windows.Forms.ImageList imageListEnabled;
        private System.Windows.Forms.Button buttonXPLearnCode;
        private System.Windows.Forms.Button buttonXPOptBrightness;
        private System.Windows.Forms.Label labelCode;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPB;
        private System.Windows.Forms.ToolStripMenuItem zoomInToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomOutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fitImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorViewer;
        private System.Windows.Forms.CheckBox checkBoxTransferImage;
        private System.Windows.Forms.CheckBox checkBoxLiveDisplay;
        private Cognex.GalnoRia.DataMan.UIBase.Controls.FilmStripContainer filmStripContainer;
        private System.Windows.Forms.SplitContainer splitContainerViewer;
        private System.Windows.Forms.CheckBox checkBoxTransferAllImages;
        private System.Windows.Forms.ImageList imageListButtons;
        private System.Windows.Forms.CheckBox checkBoxFocusFeedback;
        private System.Windows.Forms.Timer timerViewer;
        private System.Windows.Forms.ToolTip toolTipButtons;

        /// <summary>
        /// Set when a presentation graphic arrives and cleared by the next viewer timer tick; while
        /// it is set, that tick empties the snapshot but keeps the overlay on screen.
        /// </summary>
        private bool mPresentationSvgPresent;

        /// <summary>
        /// Device parameters looked up by path in Init; each stays null when the connected device
        /// lacks that path, and a null parameter means its control is hidden or skipped by the
        /// handlers below.
        /// </summary>
        private BooleanParameter presentationModeParameter;
        private BooleanParameter transferImageParameter;
        private BooleanParameter transferAllBurstImagesParameter;
        private BooleanParameter setup1EnabledParameter;
        private BooleanParameter setup2EnabledParameter;
        private BooleanParameter setup3EnabledParameter;
        private BooleanParameter setup4EnabledParameter;
        private BooleanParameter incrementalTrainingParameter;
        private BooleanParameter isLearnedVericodeParameter;
        private BooleanParameter isLearnedDMParameter;
        private BooleanParameter isLearnedQRParameter;
        private BooleanParameter isLearnedDotCodeParameter;
        private BooleanParameter isLearned1DParameter;
        private EnumerationParameter optimizeDecoderParameter;
        private EnumerationParameter optimizeBrightnessParameter;
        private EnumerationParameter exposureParameter;
        private IntegerParameter exposureParameter_us;
        private BooleanParameter liveDisplayEnabledParameter;
        private BooleanParameter activeImageTransferParameter;
        private BooleanParameter focusFeedbackParameter;
        private IntegerParameter signalStrengthParameter;

        /// <summary>
        /// Created on demand by TrainCode and UntrainCode, not by Init; UnInit cancels either one
        /// that is still working and drops the reference.
        /// </summary>
        private ManagerBase.TransmitTrainCodeWorker trainModelWorker;
        private ManagerBase.TransmitDeleteTrainDataWorker deleteTrainDataWorker;

        private bool developerMode;
        private ImageQualityDialog iqDialog;
        private PaneDialogBase[] mPaneDialogs;
        private ManagerBase.SnapshotWorker lastSnapshotWorker;
        /// <summary>
        /// Last snapshot passed to DisplaySnapshot, kept even while the pane is hidden so
        /// ResultsPane_VisibleChanged can show it later; it is also the image used for drag and
        /// drop and the starting point for GetSnapshot.
        /// </summary>
        private Snapshot latestSnapshot;
        /// <summary>
        /// Set by every DisplaySnapshot call and cleared only by Reset; ResultsPane_VisibleChanged
        /// redisplays latestSnapshot only while it is set.
        /// </summary>
        private bool latestSnapshotChanged;
        private ManagerBase mManager;
        private Cognex.GalnoRia.DataMan.UIBase.Controls.ProgressDialogImgUpload progressDialogImgUpload;
        private DragSourceReadResultHistory DragSource;
        /// <summary>
        /// Number of setups, indexes 0 to 3, whose enable parameter Init found; a value of exactly
        /// 1 hides the setup selection button because there is nothing to choose between.
        /// </summary>
        private int mNumSetupsPresent;
        /// <summary>
        /// Presentation mode value seen last, so presentationModeParameter_ValueChanged acts only
        /// on real transitions and ignores repeated notifications carrying the same value.
        /// </summary>
        private bool lastPresentationModeState;
        /// <summary>
        /// Set by a user click on the transfer image box and cleared on entering presentation mode;
        /// if set when presentation mode ends, formerTransferStatus is not restored.
        /// </summary>
        private bool presModeOverridden;

        /// <summary>
        /// Parameter paths resolved through the manager or a setup tree. The four setup enable
        /// paths are identical because each is looked up inside a different setup, found by index
        /// in Init.
        /// </summary>
        private string presentationModePathId = "/Communication/Interfaces/Input/Presentation mode";
        private string transferImagePathId = "/Communication/Transfer and display images";
        private string transferAllBurstImagesId = "/Communication/Interfaces/Input/Transfer all burst images";
        private string setup1EnabledPathId = "/Setup control/Enabled";
        private string setup2EnabledPathId = "/Setup control/Enabled";
        private string setup3EnabledPathId = "/Setup control/Enabled";
        private string setup4EnabledPathId = "/Setup control/Enabled";
        private string incrementalTrainingPathId = "/Decoder/Incremental training";
        private string isLearnedVericodePathId = "/Vericode/Learning/Learned";
        private string isLearnedDMPathId = "/Data Matrix/Learning/Learned";
        private string isLearnedQRPathId = "/QR/Learning/Learned";
        private string isLearnedDotCodePathId = "/DotCode/Learning/Learned";
        private string isLearned1DPathId = "/1D Barcode/Learning/Learned";
        private string optimizeDecoderPathId = "/Decoder/Optimize decoder";
        private string optimizeBrightnessPathId = "/Decoder/Optimize brightness";
        private string exposurePathId = "/Camera/Exposure [s]";
        private string dm75x0ExposurePathId = "/Camera/IT5k Exposure [s]";
        private string exposurePathId_us = "/Camera/Exposure [us]";
        private string liveDisplayEnabledPathId = "/Communication/Interfaces/Input/Live image display";
        private string activeImageTransferPathId = "/Communication/Active image transfer";
        private string focusFeedbackPathId = "/Decoder/Focus feedback";
        private string signalStrengthPathId = "/Communication/Interfaces/Wifi/Signal strength";

        /// <summary>
        /// Arrival times of the last ten displayed snapshots, used only in developer mode to
        /// compute the FPS label in DisplaySnapshot.
        /// </summary>
        private Queue<DateTime> imageArrivalTimes = new Queue<DateTime>(10);

        /// <summary>
        /// Set when a training or untraining run starts. As an AutoResetEvent it is consumed by the
        /// first successful WaitOne(0) in either optimizeDecoderParameter_ValueChanged or
        /// mManager_HttpPutTrainCodeCompleteArrived, so only the first of those two signals is
        /// recorded per run.
        /// </summary>
        private System.Threading.AutoResetEvent trainCodeButtonEnablePending = new System.Threading.AutoResetEvent(false);
        /// <summary>
        /// Set by the train worker's Completed or Failed handler or the delete worker's Completed
        /// handler; polled and reset by trainCodeCompleteAndOptimizedCheck_Tick.
        /// </summary>
        private System.Threading.ManualResetEvent trainCodeWorkerComplete = new System.Threading.ManualResetEvent(false);
        /// <summary>
        /// Set when the manager reports the train code HTTP PUT as complete while a run is pending.
        /// </summary>
        private System.Threading.ManualResetEvent trainCodeCompleteEventArrived = new System.Threading.ManualResetEvent(false);
        /// <summary>
        /// Set when the optimize decoder parameter changes while a run is pending.
        /// </summary>
        private System.Threading.ManualResetEvent trainCodeOptimized = new System.Threading.ManualResetEvent(false);
        /// <summary>
        /// Polls every 100 ms during a training run; its Tag holds a bool telling the ending tick
        /// whether it must clear the manager's TrainingActive flag.
        /// </summary>
        private System.Windows.Forms.Timer trainCodeCompleteAndOptimizedCheck = new System.Windows.Forms.Timer();
        /// <summary>
        /// Start time of the current run; the polling tick stops waiting once more than 10 seconds
        /// have passed since it.
        /// </summary>
        private DateTime trainCodeButtonDisableTime = new DateTime();

        /// <summary>
        /// Viewer zoom factor where 1.0 means fit; ZoomIn doubles and ZoomOut halves it within the
        /// limits checked there, and FitImage, ClearHistory and presentation graphics reset it to
        /// 1.0.
        /// </summary>
        private float zoomFac = 1.0f;
        /// <summary>
        /// Screen position of the cursor when the viewer context menu opened; the zoom menu items
        /// convert it to viewer coordinates and zoom around it.
        /// </summary>
        private Point lastMousePos = new Point(0, 0);
        /// <summary>
        /// Transfer image value saved on entering presentation mode and written back on leaving it;
        /// starts as true.
        /// </summary>
        private bool formerTransferStatus = true;

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the controls, sets the localized titles and registers the image quality dialog as
        /// the pane's only dialog, keyed by its Text. The monitor icon is appended to
        /// imageListButtons, which has no images of its own, so it becomes index 0 and the live
        /// display check box shows it. No device parameter is touched here; that waits until
        /// Manager is assigned.
        /// </summary>
        public ResultsPane(
            IMainGuiManager mainGuiManager
            )
            : base(mainGuiManager)
        {
            this.InitializeComponent();
            this.Text = this.TitleText = UIResources.GetString("ResultsPaneName");
            this.Name = UIResources.GetString("ResultsPaneNameEnglish");

            //initialize
            mManager = null;
            this.Dialogs = new Dictionary<string, PaneDialogBase>();
            this.DialogNamesOrdered = new List<string>();

            this.iqDialog = new ImageQualityDialog("/Graphic");
            this.Dialogs.Add(this.iqDialog.Text, this.iqDialog);

            this.mPaneDialogs = new PaneDialogBase[] { this.iqDialog };

            Icon tmp = Cognex.GalnoRia.DataMan.UIBase.ImageListUtils.IconFromResource("Cognex.GalnoRia.DataMan.UI.Images.Icons.taskbar.Monitor.ico");
            Cognex.GalnoRia.DataMan.UIBase.ImageListUtils.AddIconImageToImageList(this.imageListButtons, tmp);
            this.checkBoxLiveDisplay.ImageIndex = 0;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the component container holding the image lists, tool tips, context menu and
        /// viewer timer before the base class disposes the child controls.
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
        /// Creates and arranges the controls: a top strip with the four setup buttons and the learn
        /// and brightness buttons, the image area with a collapsed film strip panel beside the
        /// viewer and its zoom menu, and a bottom block with the transfer and live display boxes,
        /// the selected read labels and the history grid. The 64 px top padding of panelPicBox
        /// matches the 64 px setup strip so the image starts below it, and Init changes both
        /// together. The viewer timer fires 500 ms after each start, and the code tool tip stays up
        /// for a very long time.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultsPane));
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelSetups = new System.Windows.Forms.Panel();
            this.buttonXPOptBrightness = new System.Windows.Forms.Button();
            this.buttonXPLearnCode = new System.Windows.Forms.Button();
            this.buttonXP4 = new System.Windows.Forms.Button();
            this.imageListEnabled = new System.Windows.Forms.ImageList(this.components);
            this.buttonXP3 = new System.Windows.Forms.Button();
            this.buttonXP2 = new System.Windows.Forms.Button();
            this.buttonXP1 = new System.Windows.Forms.Button();
            this.panelPicBox = new System.Windows.Forms.Panel();
            this.splitContainerViewer = new System.Windows.Forms.SplitContainer();
            this.filmStripContainer = new Cognex.GalnoRia.DataMan.UIBase.Controls.FilmStripContainer();
            this.viewer = new Cognex.GalnoRia.DataMan.UIBase.Controls.Viewer();
            this.contextMenuStripPB = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorViewer = new System.Windows.Forms.ToolStripSeparator();
            this.fitImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelSplit_TransferImage_ResultHistory = new System.Windows.Forms.Panel();
            this.panelResultHistory = new System.Windows.Forms.Panel();
            this.readResultHistory = new ReadResultHistory();
            this.panelSplit_TransferImage_LastRead = new System.Windows.Forms.Panel();
            this.panelTransferImage = new System.Windows.Forms.Panel();
            this.checkBoxFocusFeedback = new System.Windows.Forms.CheckBox();
            this.panelFPS = new System.Windows.Forms.Panel();
            this.labelFPS = new System.Windows.Forms.Label();
            this.labelFPSTitle = new System.Windows.Forms.Label();
            this.checkBoxTransferAllImages = new System.Windows.Forms.CheckBox();
            this.checkBoxTransferImage = new System.Windows.Forms.CheckBox();
            this.checkBoxLiveDisplay = new System.Windows.Forms.CheckBox();
            this.imageListButtons = new System.Windows.Forms.ImageList(this.components);
            this.panelLastRead = new System.Windows.Forms.Panel();
            this.groupBoxLastRead = new System.Windows.Forms.GroupBox();
            this.labelCode = new System.Windows.Forms.Label();
            this.labelArrivalTime = new System.Windows.Forms.Label();
            this.labelArrivalTimeTitle = new System.Windows.Forms.Label();
            this.labelDataTitle = new System.Windows.Forms.Label();
            this.toolTipCode = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipButtons = new System.Windows.Forms.ToolTip(this.components);
            this.timerViewer = new System.Windows.Forms.Timer(this.components);
            this.panelBack.SuspendLayout();
            this.panelSetups.SuspendLayout();
            this.panelPicBox.SuspendLayout();
            this.splitContainerViewer.Panel1.SuspendLayout();
            this.splitContainerViewer.Panel2.SuspendLayout();
            this.splitContainerViewer.SuspendLayout();
            this.contextMenuStripPB.SuspendLayout();
            this.panelSplit_TransferImage_ResultHistory.SuspendLayout();
            this.panelResultHistory.SuspendLayout();
            this.panelSplit_TransferImage_LastRead.SuspendLayout();
            this.panelTransferImage.SuspendLayout();
            this.panelFPS.SuspendLayout();
            this.panelLastRead.SuspendLayout();
            this.groupBoxLastRead.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelSetups);
            this.panelBack.Controls.Add(this.panelPicBox);
            this.panelBack.Controls.Add(this.panelSplit_TransferImage_ResultHistory);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(745, 530);
            this.panelBack.TabIndex = 0;
            // 
            // panelSetups
            // 
            this.panelSetups.Controls.Add(this.buttonXPOptBrightness);
            this.panelSetups.Controls.Add(this.buttonXPLearnCode);
            this.panelSetups.Controls.Add(this.buttonXP4);
            this.panelSetups.Controls.Add(this.buttonXP3);
            this.panelSetups.Controls.Add(this.buttonXP2);
            this.panelSetups.Controls.Add(this.buttonXP1);
            this.panelSetups.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSetups.Location = new System.Drawing.Point(0, 0);
            this.panelSetups.Name = "panelSetups";
            this.panelSetups.Size = new System.Drawing.Size(745, 64);
            this.panelSetups.TabIndex = 30;
            // 
            // buttonXPOptBrightness
            // 
            this.buttonXPOptBrightness.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.buttonXPOptBrightness.Location = new System.Drawing.Point(328, 32);
            this.buttonXPOptBrightness.Name = "buttonXPOptBrightness";
            this.buttonXPOptBrightness.Size = new System.Drawing.Size(152, 24);
            this.buttonXPOptBrightness.TabIndex = 5;
            this.buttonXPOptBrightness.UseVisualStyleBackColor = true;
            this.buttonXPOptBrightness.Click += new System.EventHandler(this.buttonXPOptBrightness_Click);
            // 
            // buttonXPLearnCode
            // 
            this.buttonXPLearnCode.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.buttonXPLearnCode.Location = new System.Drawing.Point(80, 32);
            this.buttonXPLearnCode.Name = "buttonXPLearnCode";
            this.buttonXPLearnCode.Size = new System.Drawing.Size(152, 24);
            this.buttonXPLearnCode.TabIndex = 4;
            this.buttonXPLearnCode.UseVisualStyleBackColor = true;
            this.buttonXPLearnCode.Click += new System.EventHandler(this.buttonXPLearnCode_Click);
            // 
            // buttonXP4
            // 
            this.buttonXP4.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.buttonXP4.ImageList = this.imageListEnabled;
            this.buttonXP4.Location = new System.Drawing.Point(424, 4);
            this.buttonXP4.Name = "buttonXP4";
            this.buttonXP4.Size = new System.Drawing.Size(112, 24);
            this.buttonXP4.TabIndex = 3;
            this.buttonXP4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonXP4.UseVisualStyleBackColor = true;
            this.buttonXP4.Click += new System.EventHandler(this.buttonXP4_Click);
            // 
            // imageListEnabled
            // 
            this.imageListEnabled.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListEnabled.ImageStream")));
            this.imageListEnabled.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListEnabled.Images.SetKeyName(0, "Tab Check.png");
            this.imageListEnabled.Images.SetKeyName(1, "Tab X.png");
            // 
            // buttonXP3
            // 
            this.buttonXP3.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.buttonXP3.ImageList = this.imageListEnabled;
            this.buttonXP3.Location = new System.Drawing.Point(288, 4);
            this.buttonXP3.Name = "buttonXP3";
            this.buttonXP3.Size = new System.Drawing.Size(112, 24);
            this.buttonXP3.TabIndex = 2;
            this.buttonXP3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonXP3.UseVisualStyleBackColor = true;
            this.buttonXP3.Click += new System.EventHandler(this.buttonXP3_Click);
            // 
            // buttonXP2
            // 
            this.buttonXP2.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.buttonXP2.ImageList = this.imageListEnabled;
            this.buttonXP2.Location = new System.Drawing.Point(152, 4);
            this.buttonXP2.Name = "buttonXP2";
            this.buttonXP2.Size = new System.Drawing.Size(112, 24);
            this.buttonXP2.TabIndex = 1;
            this.buttonXP2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonXP2.UseVisualStyleBackColor = true;
            this.buttonXP2.Click += new System.EventHandler(this.buttonXP2_Click);
            // 
            // buttonXP1
            // 
            this.buttonXP1.BackColor = System.Drawing.Color.FromArgb(0, 236, 233, 216);
            this.buttonXP1.ImageList = this.imageListEnabled;
            this.buttonXP1.Location = new System.Drawing.Point(16, 4);
            this.buttonXP1.Name = "buttonXP1";
            this.buttonXP1.Size = new System.Drawing.Size(112, 24);
            this.buttonXP1.TabIndex = 0;
            this.buttonXP1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonXP1.UseVisualStyleBackColor = true;
            this.buttonXP1.Click += new System.EventHandler(this.buttonXP1_Click);
            // 
            // panelPicBox
            // 
            this.panelPicBox.Controls.Add(this.splitContainerViewer);
            this.panelPicBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPicBox.Location = new System.Drawing.Point(0, 0);
            this.panelPicBox.Name = "panelPicBox";
            this.panelPicBox.Padding = new System.Windows.Forms.Padding(0, 64, 0, 0);
            this.panelPicBox.Size = new System.Drawing.Size(745, 242);
            this.panelPicBox.TabIndex = 6;
            // 
            // splitContainerViewer
            // 
            this.splitContainerViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerViewer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerViewer.IsSplitterFixed = true;
            this.splitContainerViewer.Location = new System.Drawing.Point(0, 64);
            this.splitContainerViewer.Name = "splitContainerViewer";
            // 
            // splitContainerViewer.Panel1
            // 
            this.splitContainerViewer.Panel1.Controls.Add(this.filmStripContainer);
            this.splitContainerViewer.Panel1Collapsed = true;
            this.splitContainerViewer.Panel1MinSize = 100;
            // 
            // splitContainerViewer.Panel2
            // 
            this.splitContainerViewer.Panel2.Controls.Add(this.viewer);
            this.splitContainerViewer.Size = new System.Drawing.Size(745, 178);
            this.splitContainerViewer.SplitterDistance = 100;
            this.splitContainerViewer.SplitterWidth = 2;
            this.splitContainerViewer.TabIndex = 2;
            // 
            // filmStripContainer
            // 
            this.filmStripContainer.BackColor = System.Drawing.Color.LightSteelBlue;
            this.filmStripContainer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.filmStripContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.filmStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filmStripContainer.Location = new System.Drawing.Point(0, 0);
            this.filmStripContainer.Name = "filmStripContainer";
            this.filmStripContainer.Size = new System.Drawing.Size(100, 100);
            this.filmStripContainer.TabIndex = 1;
            this.filmStripContainer.FilmStripClick += new Cognex.GalnoRia.DataMan.UIBase.Controls.FilmStripContainer.FilmStripEventHandler(this.filmStripContainer_FilmStripClick);
            // 
            // viewer
            // 
            this.viewer.BackColor = System.Drawing.Color.Black;
            this.viewer.ContextMenuStrip = this.contextMenuStripPB;
            this.viewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewer.ImageSizeMode = Cognex.GalnoRia.DataMan.UIBase.Controls.SizeMode.Fit;
            this.viewer.Location = new System.Drawing.Point(0, 0);
            this.viewer.Name = "viewer";
            this.viewer.Size = new System.Drawing.Size(745, 178);
            this.viewer.Snapshot = null;
            this.viewer.SvgOverlay = null;
            this.viewer.TabIndex = 0;
            // 
            // contextMenuStripPB
            // 
            this.contextMenuStripPB.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomInToolStripMenuItem,
            this.zoomOutToolStripMenuItem,
            this.toolStripSeparatorViewer,
            this.fitImageToolStripMenuItem});
            this.contextMenuStripPB.Name = "contextMenuStripPB";
            this.contextMenuStripPB.ShowImageMargin = false;
            this.contextMenuStripPB.Size = new System.Drawing.Size(103, 76);
            this.contextMenuStripPB.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripPB_Opening);
            // 
            // zoomInToolStripMenuItem
            // 
            this.zoomInToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
            this.zoomInToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.zoomInToolStripMenuItem.Text = "Zoom in";
            this.zoomInToolStripMenuItem.Click += new System.EventHandler(this.menuItemZI_Click);
            // 
            // zoomOutToolStripMenuItem
            // 
            this.zoomOutToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
            this.zoomOutToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.zoomOutToolStripMenuItem.Text = "Zoom out";
            this.zoomOutToolStripMenuItem.Click += new System.EventHandler(this.menuItemZO_Click);
            // 
            // toolStripSeparatorViewer
            // 
            this.toolStripSeparatorViewer.Name = "toolStripSeparatorViewer";
            this.toolStripSeparatorViewer.Size = new System.Drawing.Size(99, 6);
            // 
            // fitImageToolStripMenuItem
            // 
            this.fitImageToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.fitImageToolStripMenuItem.Name = "fitImageToolStripMenuItem";
            this.fitImageToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.fitImageToolStripMenuItem.Text = "Fit image";
            this.fitImageToolStripMenuItem.Click += new System.EventHandler(this.menuItemFI_Click);
            // 
            // panelSplit_TransferImage_ResultHistory
            // 
            this.panelSplit_TransferImage_ResultHistory.Controls.Add(this.panelResultHistory);
            this.panelSplit_TransferImage_ResultHistory.Controls.Add(this.panelSplit_TransferImage_LastRead);
            this.panelSplit_TransferImage_ResultHistory.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSplit_TransferImage_ResultHistory.Location = new System.Drawing.Point(0, 242);
            this.panelSplit_TransferImage_ResultHistory.Name = "panelSplit_TransferImage_ResultHistory";
            this.panelSplit_TransferImage_ResultHistory.Size = new System.Drawing.Size(745, 288);
            this.panelSplit_TransferImage_ResultHistory.TabIndex = 29;
            // 
            // panelResultHistory
            // 
            this.panelResultHistory.Controls.Add(this.readResultHistory);
            this.panelResultHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResultHistory.Location = new System.Drawing.Point(0, 104);
            this.panelResultHistory.Name = "panelResultHistory";
            this.panelResultHistory.Size = new System.Drawing.Size(745, 184);
            this.panelResultHistory.TabIndex = 2;
            // 
            // readResultHistory
            // 
            this.readResultHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.readResultHistory.Location = new System.Drawing.Point(0, 0);
            this.readResultHistory.Name = "readResultHistory";
            this.readResultHistory.Size = new System.Drawing.Size(745, 184);
            this.readResultHistory.TabIndex = 1;
            // 
            // panelSplit_TransferImage_LastRead
            // 
            this.panelSplit_TransferImage_LastRead.Controls.Add(this.panelTransferImage);
            this.panelSplit_TransferImage_LastRead.Controls.Add(this.panelLastRead);
            this.panelSplit_TransferImage_LastRead.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSplit_TransferImage_LastRead.Location = new System.Drawing.Point(0, 0);
            this.panelSplit_TransferImage_LastRead.Name = "panelSplit_TransferImage_LastRead";
            this.panelSplit_TransferImage_LastRead.Size = new System.Drawing.Size(745, 104);
            this.panelSplit_TransferImage_LastRead.TabIndex = 6;
            // 
            // panelTransferImage
            // 
            this.panelTransferImage.Controls.Add(this.checkBoxFocusFeedback);
            this.panelTransferImage.Controls.Add(this.panelFPS);
            this.panelTransferImage.Controls.Add(this.checkBoxTransferAllImages);
            this.panelTransferImage.Controls.Add(this.checkBoxTransferImage);
            this.panelTransferImage.Controls.Add(this.checkBoxLiveDisplay);
            this.panelTransferImage.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTransferImage.Location = new System.Drawing.Point(0, 0);
            this.panelTransferImage.Name = "panelTransferImage";
            this.panelTransferImage.Size = new System.Drawing.Size(745, 36);
            this.panelTransferImage.TabIndex = 5;
            // 
            // checkBoxFocusFeedback
            // 
            this.checkBoxFocusFeedback.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.checkBoxFocusFeedback.Location = new System.Drawing.Point(516, 2);
            this.checkBoxFocusFeedback.MinimumSize = new System.Drawing.Size(30, 0);
            this.checkBoxFocusFeedback.Name = "checkBoxFocusFeedback";
            this.checkBoxFocusFeedback.Size = new System.Drawing.Size(100, 32);
            this.checkBoxFocusFeedback.TabIndex = 25;
            this.checkBoxFocusFeedback.Text = "focus feedback";
            this.checkBoxFocusFeedback.UseVisualStyleBackColor = true;
            this.checkBoxFocusFeedback.CheckedChanged += new System.EventHandler(this.checkBoxFocusFeedback_CheckedChanged);
            // 
            // panelFPS
            // 
            this.panelFPS.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.panelFPS.Controls.Add(this.labelFPS);
            this.panelFPS.Controls.Add(this.labelFPSTitle);
            this.panelFPS.Location = new System.Drawing.Point(677, 4);
            this.panelFPS.Name = "panelFPS";
            this.panelFPS.Size = new System.Drawing.Size(68, 27);
            this.panelFPS.TabIndex = 24;
            this.panelFPS.Visible = false;
            // 
            // labelFPS
            // 
            this.labelFPS.AutoEllipsis = true;
            this.labelFPS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelFPS.Location = new System.Drawing.Point(39, 7);
            this.labelFPS.Name = "labelFPS";
            this.labelFPS.Size = new System.Drawing.Size(23, 16);
            this.labelFPS.TabIndex = 23;
            // 
            // labelFPSTitle
            // 
            this.labelFPSTitle.AutoSize = true;
            this.labelFPSTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelFPSTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelFPSTitle.Location = new System.Drawing.Point(3, 7);
            this.labelFPSTitle.Name = "labelFPSTitle";
            this.labelFPSTitle.Size = new System.Drawing.Size(30, 13);
            this.labelFPSTitle.TabIndex = 22;
            this.labelFPSTitle.Text = "FPS:";
            // 
            // checkBoxTransferAllImages
            // 
            this.checkBoxTransferAllImages.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.checkBoxTransferAllImages.AutoSize = true;
            this.checkBoxTransferAllImages.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxTransferAllImages.Location = new System.Drawing.Point(202, 10);
            this.checkBoxTransferAllImages.MinimumSize = new System.Drawing.Size(30, 0);
            this.checkBoxTransferAllImages.Name = "checkBoxTransferAllImages";
            this.checkBoxTransferAllImages.Size = new System.Drawing.Size(143, 17);
            this.checkBoxTransferAllImages.TabIndex = 3;
            this.checkBoxTransferAllImages.Text = "Transfer All Burst Images";
            this.checkBoxTransferAllImages.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkBoxTransferAllImages.UseVisualStyleBackColor = true;
            this.checkBoxTransferAllImages.CheckedChanged += new System.EventHandler(this.checkBoxTransferAllImages_CheckedChanged);
            // 
            // checkBoxTransferImage
            // 
            this.checkBoxTransferImage.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.checkBoxTransferImage.AutoSize = true;
            this.checkBoxTransferImage.Location = new System.Drawing.Point(54, 10);
            this.checkBoxTransferImage.Name = "checkBoxTransferImage";
            this.checkBoxTransferImage.Size = new System.Drawing.Size(142, 17);
            this.checkBoxTransferImage.TabIndex = 2;
            this.checkBoxTransferImage.Text = "checkBoxTransferImage";
            this.checkBoxTransferImage.UseVisualStyleBackColor = true;
            this.checkBoxTransferImage.Click += new System.EventHandler(this.checkBoxTransferImage_Click);
            this.checkBoxTransferImage.CheckedChanged += new System.EventHandler(this.checkBoxTransferImage_CheckedChanged);
            // 
            // checkBoxLiveDisplay
            // 
            this.checkBoxLiveDisplay.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.checkBoxLiveDisplay.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxLiveDisplay.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.checkBoxLiveDisplay.ImageList = this.imageListButtons;
            this.checkBoxLiveDisplay.Location = new System.Drawing.Point(369, 6);
            this.checkBoxLiveDisplay.Name = "checkBoxLiveDisplay";
            this.checkBoxLiveDisplay.Size = new System.Drawing.Size(130, 26);
            this.checkBoxLiveDisplay.TabIndex = 1;
            this.checkBoxLiveDisplay.Text = "checkBoxLiveDisplay";
            this.checkBoxLiveDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxLiveDisplay.UseVisualStyleBackColor = true;
            this.checkBoxLiveDisplay.CheckedChanged += new System.EventHandler(this.checkBoxLiveDisplay_CheckedChanged);
            // 
            // imageListButtons
            // 
            this.imageListButtons.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageListButtons.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListButtons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panelLastRead
            // 
            this.panelLastRead.Controls.Add(this.groupBoxLastRead);
            this.panelLastRead.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLastRead.Location = new System.Drawing.Point(0, 36);
            this.panelLastRead.Name = "panelLastRead";
            this.panelLastRead.Size = new System.Drawing.Size(745, 68);
            this.panelLastRead.TabIndex = 4;
            // 
            // groupBoxLastRead
            // 
            this.groupBoxLastRead.Controls.Add(this.labelCode);
            this.groupBoxLastRead.Controls.Add(this.labelArrivalTime);
            this.groupBoxLastRead.Controls.Add(this.labelArrivalTimeTitle);
            this.groupBoxLastRead.Controls.Add(this.labelDataTitle);
            this.groupBoxLastRead.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLastRead.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxLastRead.Location = new System.Drawing.Point(0, 0);
            this.groupBoxLastRead.Name = "groupBoxLastRead";
            this.groupBoxLastRead.Size = new System.Drawing.Size(745, 68);
            this.groupBoxLastRead.TabIndex = 0;
            this.groupBoxLastRead.TabStop = false;
            this.groupBoxLastRead.Text = "Selected Read Result";
            // 
            // labelCode
            // 
            this.labelCode.AutoEllipsis = true;
            this.labelCode.Location = new System.Drawing.Point(120, 20);
            this.labelCode.Name = "labelCode";
            this.labelCode.Size = new System.Drawing.Size(100, 23);
            this.labelCode.TabIndex = 21;
            // 
            // labelArrivalTime
            // 
            this.labelArrivalTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelArrivalTime.AutoEllipsis = true;
            this.labelArrivalTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelArrivalTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelArrivalTime.Location = new System.Drawing.Point(120, 44);
            this.labelArrivalTime.Name = "labelArrivalTime";
            this.labelArrivalTime.Size = new System.Drawing.Size(593, 16);
            this.labelArrivalTime.TabIndex = 20;
            // 
            // labelArrivalTimeTitle
            // 
            this.labelArrivalTimeTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelArrivalTimeTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelArrivalTimeTitle.Location = new System.Drawing.Point(16, 44);
            this.labelArrivalTimeTitle.Name = "labelArrivalTimeTitle";
            this.labelArrivalTimeTitle.Size = new System.Drawing.Size(115, 16);
            this.labelArrivalTimeTitle.TabIndex = 19;
            this.labelArrivalTimeTitle.Text = "Time Stamp:";
            // 
            // labelDataTitle
            // 
            this.labelDataTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelDataTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDataTitle.Location = new System.Drawing.Point(16, 20);
            this.labelDataTitle.Name = "labelDataTitle";
            this.labelDataTitle.Size = new System.Drawing.Size(115, 16);
            this.labelDataTitle.TabIndex = 13;
            this.labelDataTitle.Text = "Data:";
            // 
            // toolTipCode
            // 
            this.toolTipCode.AutoPopDelay = 2100000000;
            this.toolTipCode.InitialDelay = 500;
            this.toolTipCode.ReshowDelay = 100;
            this.toolTipCode.ShowAlways = true;
            // 
            // toolTipButtons
            // 
            this.toolTipButtons.ShowAlways = true;
            // 
            // timerViewer
            // 
            this.timerViewer.Interval = 500;
            this.timerViewer.Tick += new System.EventHandler(this.timerViewer_Tick);
            // 
            // ResultsPane
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "ResultsPane";
            this.Size = new System.Drawing.Size(745, 562);
            this.VisibleChanged += new System.EventHandler(this.ResultsPane_VisibleChanged);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.ResultsPane_Layout);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelSetups.ResumeLayout(false);
            this.panelPicBox.ResumeLayout(false);
            this.splitContainerViewer.Panel1.ResumeLayout(false);
            this.splitContainerViewer.Panel2.ResumeLayout(false);
            this.splitContainerViewer.ResumeLayout(false);
            this.contextMenuStripPB.ResumeLayout(false);
            this.panelSplit_TransferImage_ResultHistory.ResumeLayout(false);
            this.panelResultHistory.ResumeLayout(false);
            this.panelSplit_TransferImage_LastRead.ResumeLayout(false);
            this.panelTransferImage.ResumeLayout(false);
            this.panelTransferImage.PerformLayout();
            this.panelFPS.ResumeLayout(false);
            this.panelFPS.PerformLayout();
            this.panelLastRead.ResumeLayout(false);
            this.groupBoxLastRead.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Language

        /// <summary>
        /// Reapplies every localized text after a language change and recomputes the texts that
        /// depend on parameter state. Ends with PerformLayout because new texts change the
        /// preferred widths that ResultsPane_Layout distributes.
        /// </summary>
        public override void SetLanguage()
        {
            //Result pane
            this.Text = this.TitleText = UIResources.GetString("ResultsPaneName");
            // Passes true as the last argument, where Init passes false.
            this.InitDialogs(this.mPaneDialogs, this.mManager, true);

            // context menu for the result pic box
            this.zoomInToolStripMenuItem.Text = UIResources.GetString("tttButtonItemZoomIn");
            this.zoomOutToolStripMenuItem.Text = UIResources.GetString("tttButtonItemZoomOut");
            this.fitImageToolStripMenuItem.Text = UIResources.GetString("tttButtonItemFitImage");

            this.checkBoxTransferImage.Text = UIResources.GetString("cbTransferImage");
            this.checkBoxTransferAllImages.Text = UIResources.GetString("cbTransferAllImages");
            this.checkBoxFocusFeedback.Text = UIResources.GetString("cbFocusFeedback");
            this.checkBoxLiveDisplay.Text = UIResources.GetString("cbLiveDisplayEnabled");

            this.groupBoxLastRead.Text = UIResources.GetString("gbSelectedReadResult");

            this.labelDataTitle.Text = UIResources.GetString("lblData");

            this.labelArrivalTimeTitle.Text = UIResources.GetString("lblTimeStamp");

            // Learn caption when decoder optimization is off or incremental training is on;
            // learned caption when incremental training is off or its parameter is missing. Unlike
            // buttonXPLearnCode_UpdateState, this version tolerates a null optimize decoder
            // parameter.
            if ((this.optimizeDecoderParameter != null) && (this.optimizeDecoderParameter.ValueDescription.Equals("off")))
            {
                this.buttonXPLearnCode.Text = UIResources.GetString("bxpLearnCodeType");
            }
            else if (this.incrementalTrainingParameter != null)
            {
                if (this.incrementalTrainingParameter.Value)
                {
                    this.buttonXPLearnCode.Text = UIResources.GetString("bxpLearnCodeType");
                }
                else
                {
                    this.buttonXPLearnCode.Text = UIResources.GetString("bxpCodeTypeLearned");
                }
            }
            else
            {
                this.buttonXPLearnCode.Text = UIResources.GetString("bxpCodeTypeLearned");
            }
            this.SetLearnCodeToolTip();

            this.buttonXPOptBrightness.Text = UIResources.GetString("bxpOptimizeBrightness");
            // Here the seconds-based exposure text is preferred and the microsecond text is used
            // only when no seconds parameter exists.
            if (this.exposureParameter != null)
            {
                this.toolTipButtons.SetToolTip(this.buttonXPOptBrightness, UIResources.GetString("lblExposure") + @": " + this.exposureParameter.ValueDescription);
            }
            else if (this.exposureParameter_us != null)
            {
                this.toolTipButtons.SetToolTip(this.buttonXPOptBrightness, UIResources.GetString("lblExposure_us") + @": " + this.exposureParameter_us.ValueString);
            }

            // Setup button captions come from the setup trees, so they are refreshed only when at
            // least one setup enable parameter was found.
            if ((this.setup1EnabledParameter != null) || (this.setup2EnabledParameter != null) || (this.setup3EnabledParameter != null) || (this.setup4EnabledParameter != null))
            {
                this.UpdateSetupSelectionButtonText();
            }

            this.readResultHistory.SetLanguage();

            this.viewer.SetLanguage();

            this.PerformLayout();
        }

        #endregion

        #region Managment and Init

        #region BurstImages
        /// <summary>
        /// Shows the clicked burst image and selects its row in the history grid. The image's
        /// graphic groups decide whether it straddles results: the first group whose ResultID
        /// differs from the image's own ID gives nextImageIndex, and when none differs the image
        /// counts as a straddler. Rows are then searched newest first until one whose read has the
        /// clicked image's ID, and for a non-straddler in an expanded row the selection moves down
        /// to the child row of the result belonging to nextImageIndex.
        /// </summary>
        private void filmStripContainer_FilmStripClick(object sender, FilmStripContainer.FilmStripEventArgs args)
        {
            this.DisplaySnapshot(args.Image);

            int index = args.Image.ImageID;
            int nextImageIndex = args.Image.ImageID;

            foreach (Cognex.GalnoRia.DataMan.DataObjects.SvgGroup group in args.Image.SvgData.Groups)
            {
                if (group.ResultID != args.Image.ImageID)
                {
                    nextImageIndex = group.ResultID;
                    break;
                }
            }

            // True when every graphic group belongs to the image's own result, which includes an
            // image with no groups at all.
            bool isStraddlerImage = nextImageIndex == index;

            for (int i = 0; i < this.readResultHistory.ImageHistory.Count; i++)
            {
                // Row i of the grid lists reads newest first, so it maps to ReadHistory[Count - i
                // - 1]; with 5 entries, row 0 is ReadHistory[4].
                int currIndex = this.readResultHistory.ImageHistory.Count - i - 1;
                DataManReadResult currResult = readResultHistory.ReadHistory[currIndex];

                if (currResult.ImageID == index)
                {
                    // Example: expanded row i = 2 whose successful or partial multicode results
                    // carry ImageIDs 5 and 7, with nextImageIndex 7. The first result raises
                    // multiCodeNo to 1, the second matches, and i becomes 2 + 1 + 1 = 4. Results
                    // of any other status are skipped and not counted.
                    if (!isStraddlerImage && readResultHistory.IsRowIconMinus(i))
                    {
                        int multiCodeNo = 0;
                        foreach (var mcResult in currResult.MulticodeResults)
                        {
                            if (mcResult.GeneralStatus == DataManResultAvailability.Success
                                || mcResult.GeneralStatus == DataManResultAvailability.Partial)
                            {
                                if (mcResult.ImageID == nextImageIndex)
                                {
                                    i += 1 + multiCodeNo;
                                    break;
                                }

                                ++multiCodeNo;
                            }
                        }
                    }

                    // The target row is selected only when it differs from the current selection;
                    // an already selected target ends the search unchanged.
                    DataGridViewRow sel = this.readResultHistory.SelectedRow;
                    if (sel != null)
                    {
                        if (i == this.readResultHistory.SelectedRow.Index)
                        {
                            break;
                        }
                    }

                    this.readResultHistory.SetSelectedRow(i, true);
                    break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Raised by the viewer when the user starts dragging the image; starts an image file drag
        /// with the Copy effect for latestSnapshot. The finally block writes the exit trace even
        /// when the drag throws.
        /// </summary>
        void Viewer_DoImageDragDrop(object sender, EventArgs e)
        {
            try
            {
                Debug.print(this, 3, String.Format("ResultsPane.Viewer_DoImageDragDrop(): entering"));
                DragSource.StartImageFileDragToExplorer(DragDropEffects.Copy, latestSnapshot);
            }
            finally
            {
                Debug.print(this, 3, String.Format("ResultsPane.Viewer_DoImageDragDrop(): exiting"));
            }
        }

        /// <summary>
        /// Binds the pane to mManager. Each parameter path is looked up; a found parameter is added
        /// to mContentParameters, its control is shown and synced to its value, and its change
        /// handler attached, while a missing one hides the control. The setup and optimize buttons
        /// share a strip whose height of 0, 32 or 64 px is chosen from how many setups and optimize
        /// parameters exist, and panelPicBox gets the same top padding so the image starts below
        /// the strip. Manager and history events are attached last, and UnInit mirrors these
        /// subscriptions.
        /// </summary>
        private void Init()
        {
            // intialize viewer
            this.viewer.Manager = this.mManager;
            // The drag source is built from viewer.Manager, so the viewer must receive the manager
            // on the line above first.
            DragSource = new DragSourceReadResultHistory(viewer.Manager, this, readResultHistory);
            this.viewer.DoImageDragDrop += new EventHandler(Viewer_DoImageDragDrop);

            // Starts from an empty list; every parameter found below is appended, including each
            // found setup enable parameter.
            this.mContentParameters.Clear();

            // Clear nodes list
            this.ClearTableViewNodes();
            // The header node comes first; transfer image is the only parameter given its own
            // table view node below.
            this.AddTableViewNode(new TableViewHeaderNode(this, 0));

            // Initializes dialogs
            this.InitDialogs(this.mPaneDialogs, this.mManager, false);

            presentationModeParameter = mManager.CurrentParameter(presentationModePathId) as BooleanParameter;
            if (presentationModeParameter != null)
            {
                // Remembers the current state so a later ValueChanged that repeats it is ignored.
                lastPresentationModeState = presentationModeParameter.Value;
                presentationModeParameter.ValueChanged += new ParameterValueChangedHandler(presentationModeParameter_ValueChanged);
            }

            transferImageParameter = mManager.CurrentParameter(transferImagePathId) as BooleanParameter;
            if (transferImageParameter == null)
            {
                this.checkBoxTransferImage.Visible = false;
            }
            else
            {
                mContentParameters.Add(transferImageParameter);
                this.AddTableViewNode(new TableViewBooleanNode(this.checkBoxTransferImage, transferImageParameter));
                this.checkBoxTransferImage.Visible = true;
                // If this changes the box, checkBoxTransferImage_CheckedChanged writes the same
                // value back to the parameter.
                this.checkBoxTransferImage.Checked = transferImageParameter.Value;
                transferImageParameter.ValueChanged += new ParameterValueChangedHandler(transferImageParameter_ValueChanged);
            }

            // Transfer all burst images is shown and synced like transfer image but gets no table
            // view node.
            transferAllBurstImagesParameter = mManager.CurrentParameter(this.transferAllBurstImagesId) as BooleanParameter;
            if (transferAllBurstImagesParameter == null)
            {
                this.checkBoxTransferAllImages.Visible = false;
            }
            else
            {
                mContentParameters.Add(transferAllBurstImagesParameter);
                this.checkBoxTransferAllImages.Visible = true;
                this.checkBoxTransferAllImages.Checked = transferAllBurstImagesParameter.Value;
                transferAllBurstImagesParameter.ValueChanged += new ParameterValueChangedHandler(transferAllBurstImagesParameter_ValueChanged);
            }

            // check setup selection buttons
            this.mNumSetupsPresent = 0;
            Button[] setupSelButtons = { this.buttonXP1, this.buttonXP2, this.buttonXP3, this.buttonXP4 };
            for (int i = 0; i < 4; i++)
            {
                Button button = setupSelButtons[i];

                try
                {
                    BooleanParameter enableParameter = null;
                    // Any exception while finding a setup or its enable parameter only hides that
                    // button and adds nothing to the count.
                    SetupTree setup = this.mManager.SetupContainer.SearchPublicSetupsById(i);
                    if (setup != null)
                    {
                        switch (i)
                        {
                            case 0: enableParameter = setup1EnabledParameter = setup.ContentDataObject(setup1EnabledPathId) as BooleanParameter;
                                break;
                            case 1: enableParameter = setup2EnabledParameter = setup.ContentDataObject(setup2EnabledPathId) as BooleanParameter;
                                break;
                            case 2: enableParameter = setup3EnabledParameter = setup.ContentDataObject(setup3EnabledPathId) as BooleanParameter;
                                break;
                            case 3: enableParameter = setup4EnabledParameter = setup.ContentDataObject(setup4EnabledPathId) as BooleanParameter;
                                break;
                        }
                    }
                    if (enableParameter == null)
                    {
                        button.Visible = false;
                    }
                    else
                    {
                        mContentParameters.Add(enableParameter);
                        this.mNumSetupsPresent++;
                        button.Visible = true;
                        // Image index 0 is the check icon and 1 the cross icon, matching the key
                        // names set on imageListEnabled.
                        button.ImageIndex = enableParameter.Value ? 0 : 1;
                        enableParameter.ValueChanged += new ParameterValueChangedHandler(SetupEnabledParameter_ValueChanged);
                        setup.NameTranslatedChanged += new EventHandler(SetupNameTranslatedChanged);
                    }
                }
                catch
                {
                    button.Visible = false;
                }
            }
            incrementalTrainingParameter = mManager.CurrentParameter(incrementalTrainingPathId) as BooleanParameter;
            if (incrementalTrainingParameter != null)
            {
                incrementalTrainingParameter.ValueChanged += new ParameterValueChangedHandler(incrementalTrainingParameter_ValueChanged);
            }

            // Trained state changes only refresh the learn button tool tip; the learned flags read
            // below are consulted later by UntrainCode.
            mManager.TrainedStateChanged += new TrainedStateChangedEventHandler(mManager_TrainedStateChanged);
            isLearnedVericodeParameter = mManager.CurrentParameter(isLearnedVericodePathId) as BooleanParameter;
            isLearnedDMParameter = mManager.CurrentParameter(isLearnedDMPathId) as BooleanParameter;
            isLearnedQRParameter = mManager.CurrentParameter(isLearnedQRPathId) as BooleanParameter;
            isLearnedDotCodeParameter = mManager.CurrentParameter(isLearnedDotCodePathId) as BooleanParameter;
            isLearned1DParameter = mManager.CurrentParameter(isLearned1DPathId) as BooleanParameter;

            // if a single enabled setup, hide its selection button
            if (this.mNumSetupsPresent == 1)
            {
                this.buttonXP1.Visible = false;
                this.buttonXPOptBrightness.Top = 4;
                this.buttonXPLearnCode.Top = 4;
                this.SetLearnCodeToolTip();
                this.panelSetups.Height = 32;
                this.panelPicBox.DockPadding.Top = 32;
            }
            else
            {
                this.panelSetups.Height = 32;
                this.panelPicBox.DockPadding.Top = 32;
                this.buttonXPOptBrightness.Visible = false;
            }

            // The alternative exposure path is tried first and the general seconds path only if it
            // is missing; both are read as enumeration parameters.
            this.exposureParameter = mManager.CurrentParameter(this.dm75x0ExposurePathId) as EnumerationParameter;
            if (exposureParameter == null)
            {
                this.exposureParameter = mManager.CurrentParameter(exposurePathId) as EnumerationParameter;
            }
            if (exposureParameter != null)
            {
                this.toolTipButtons.SetToolTip(this.buttonXPOptBrightness, UIResources.GetString("lblExposure") + @": " + this.exposureParameter.ValueDescription);
                exposureParameter.ValueChanged += new ParameterValueChangedHandler(exposureParameter_ValueChanged);
            }

            // The microsecond exposure is looked up independently; when both kinds exist, its tool
            // tip replaces the seconds text set just above and both change handlers stay attached.
            this.exposureParameter_us = mManager.CurrentParameter(exposurePathId_us) as IntegerParameter;
            if (exposureParameter_us != null)
            {
                this.toolTipButtons.SetToolTip(this.buttonXPOptBrightness, UIResources.GetString("lblExposure_us") + @": " + this.exposureParameter_us.ValueString);
                exposureParameter_us.ValueChanged += new ParameterValueChangedHandler(exposureParameter_us_ValueChanged);
            }

            // check optimize buttons
            this.optimizeDecoderParameter = mManager.CurrentParameter(optimizeDecoderPathId) as EnumerationParameter;
            if (this.optimizeDecoderParameter == null)
            {
                this.buttonXPLearnCode.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(this.optimizeDecoderParameter);
                this.buttonXPLearnCode.Visible = true;
                // Sets the learn button caption from the current decoder optimization and
                // incremental training values.
                this.buttonXPLearnCode_UpdateState();
                optimizeDecoderParameter.ValueChanged += new ParameterValueChangedHandler(optimizeDecoderParameter_ValueChanged);
            }
            this.optimizeBrightnessParameter = mManager.CurrentParameter(optimizeBrightnessPathId) as EnumerationParameter;
            if (this.optimizeBrightnessParameter == null)
            {
                this.buttonXPOptBrightness.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(optimizeBrightnessParameter);
            }

            // Final strip layout. With one setup its button is hidden; optimize parameters then
            // give a 32 px strip with those buttons at y = 4, and without them the strip collapses
            // to 0 px. With zero or several setups the setup row stays at y = 4: optimize buttons
            // move to y = 32 in a 64 px strip, otherwise the strip is 32 px.
            if (this.mNumSetupsPresent == 1)
            {
                if (optimizeDecoderParameter != null
                    || optimizeBrightnessParameter != null)
                {
                    this.buttonXP1.Visible = false;
                    this.buttonXPOptBrightness.Top = 4;
                    this.buttonXPLearnCode.Top = 4;
                    this.SetLearnCodeToolTip();
                    this.panelSetups.Height = 32;
                    this.panelPicBox.DockPadding.Top = 32;
                }
                else
                {
                    this.buttonXP1.Visible = false;
                    this.panelSetups.Height = 0;
                    this.panelPicBox.DockPadding.Top = 0;
                }
            }
            else
            {
                if ((this.optimizeDecoderParameter == null)
                        && (this.optimizeBrightnessParameter == null))
                {
                    this.panelSetups.Height = 32;
                    this.panelPicBox.DockPadding.Top = 32;
                }
                else
                {
                    this.buttonXPOptBrightness.Top = 32;
                    this.buttonXPLearnCode.Top = 32;
                    this.SetLearnCodeToolTip();
                    this.panelSetups.Height = 64;
                    this.panelPicBox.DockPadding.Top = 64;
                }
            }

            // check live display button
            this.liveDisplayEnabledParameter = mManager.CurrentParameter(this.liveDisplayEnabledPathId) as BooleanParameter;
            // Without a live display parameter the history grid stays enabled; with one, the grid
            // is enabled only while live display is off, and
            // liveDisplayEnabledParameter_ValueChanged keeps it that way.
            if (this.liveDisplayEnabledParameter == null)
            {
                this.checkBoxLiveDisplay.Visible = false;
                readResultHistory.Enabled = true;
            }
            else
            {
                this.mContentParameters.Add(this.liveDisplayEnabledParameter);
                this.checkBoxLiveDisplay.Visible = true;
                this.checkBoxLiveDisplay.Checked = this.liveDisplayEnabledParameter.Value;
                readResultHistory.Enabled = !this.liveDisplayEnabledParameter.Value;
                liveDisplayEnabledParameter.ValueChanged += new ParameterValueChangedHandler(liveDisplayEnabledParameter_ValueChanged);
            }

            // Read by readResultHistory_CodeReadArrived; when it is missing or false, the pane
            // itself requests images on devices without camera image transfer.
            this.activeImageTransferParameter = mManager.CurrentParameter(activeImageTransferPathId) as BooleanParameter;
            if ((this.setup1EnabledParameter != null) || (this.setup2EnabledParameter != null) || (this.setup3EnabledParameter != null) || (this.setup4EnabledParameter != null))
            {
                this.UpdateSetupSelectionButtonText();
            }

            this.focusFeedbackParameter = mManager.CurrentParameter(this.focusFeedbackPathId) as BooleanParameter;
            if (this.focusFeedbackParameter == null)
            {
                this.checkBoxFocusFeedback.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(focusFeedbackParameter);
                checkBoxFocusFeedback.Visible = true;
                checkBoxFocusFeedback.Checked = focusFeedbackParameter.Value;
                this.focusFeedbackParameter.ValueChanged += new ParameterValueChangedHandler(focusFeedbackParameter_ValueChanged);
            }

            // Only its presence matters: when it is missing, readResultHistory_SnapshotArrived
            // posts the connected status after each snapshot.
            this.signalStrengthParameter = mManager.CurrentParameter(signalStrengthPathId) as IntegerParameter;

            // Each handler attached from here on is detached again in UnInit.
            this._MainGuiManager.IncomingDataProgressChanged += new ProgressReportHandler(mManager_IncomingDataProgressChanged);
            mManager.SnapshotCanceled += new EventHandler(mManager_SnapshotCanceled);
            mManager.PresentationSvgArrived += new SnapShotHandler(mManager_PresentationSvgArrived);
            mManager.LiveStreamFrameArrived += new ManagerBase.LiveStreamFrameHandler(mManager_LiveStreamFrameArrived);
            mManager.ImageAreaArrived += new SnapShotHandler(mManager_ImageAreaArrived);
            this.mManager.CanTrainChanged += new CanTrainChangedEventHandler(mManager_CanTrainChanged);
            this.mManager.HttpPutTrainCodeCompleteArrived += new HttpPutCodeHandler(this.mManager_HttpPutTrainCodeCompleteArrived);


            // Init read result history
            this.readResultHistory.Init(this.mManager);
            this.readResultHistory.CodeReadArrived += new CodeHandler(readResultHistory_CodeReadArrived);
            this.readResultHistory.SnapshotArrived += new SnapShotHandler(readResultHistory_SnapshotArrived);
            // ImageHistoryCleared is a static event of ReadResultHistory, so this subscription
            // keeps the pane reachable from the type until UnInit removes it.
            ReadResultHistory.ImageHistoryCleared += new EventHandler(readResultHistory_ImageHistoryCleared);
            this.readResultHistory.DisplaySnapshot += new SnapShotHandler(readResultHistory_ImageReadyToBeDisplayed);
            this.readResultHistory.DisplayReadCode += new CodeHandler(readResultHistory_CodeReadyToBeDisplayed);
            this.readResultHistory.DisplayBurstFilmStrip += new InitBurstFilmStripHandler(readResultHistory_BurstImagesReadyToBeDisplayed);
            this.readResultHistory.CellMouseClick += new EventHandler(readResultHistory_CellMouseClick);

            // Base class subscription of dependent parameters; UnInit calls the matching
            // UnSubscribeDependentParams.
            this.SubscribeDependentParams();
        }

        /// <summary>
        /// Reverses Init: resets the drag source, detaches the viewer, removes the parameter,
        /// manager and history handlers, cancels and drops running train or delete workers, clears
        /// the table view nodes, resets the snapshot state and uninitializes the base pane.
        /// Removing handlers with freshly created delegates works because delegate removal matches
        /// on target and method, not on instance.
        /// </summary>
        private void UnInit()
        {
            if (DragSource != null)
            {
                DragSource.Reset();
            }
            DragSource = null;

            this.viewer.DoImageDragDrop -= new EventHandler(Viewer_DoImageDragDrop);
            this.viewer.Manager = null;

            this.mManager.TrainedStateChanged -= new TrainedStateChangedEventHandler(this.mManager_TrainedStateChanged);
            if (exposureParameter != null)
            {
                exposureParameter.ValueChanged -= new ParameterValueChangedHandler(exposureParameter_ValueChanged);
            }
            if (exposureParameter_us != null)
            {
                exposureParameter_us.ValueChanged -= new ParameterValueChangedHandler(exposureParameter_us_ValueChanged);
            }
            if (this.optimizeDecoderParameter != null)
            {
                this.optimizeDecoderParameter.ValueChanged -= new ParameterValueChangedHandler(optimizeDecoderParameter_ValueChanged);
            }
            if (this.liveDisplayEnabledParameter != null)
            {
                liveDisplayEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(liveDisplayEnabledParameter_ValueChanged);
            }
            if (this.focusFeedbackParameter != null)
            {
                this.focusFeedbackParameter.ValueChanged -= new ParameterValueChangedHandler(focusFeedbackParameter_ValueChanged);
            }
            if (transferImageParameter != null)
            {
                transferImageParameter.ValueChanged -= new ParameterValueChangedHandler(transferImageParameter_ValueChanged);
            }
            if (transferAllBurstImagesParameter != null)
            {
                transferAllBurstImagesParameter.ValueChanged -= new ParameterValueChangedHandler(transferAllBurstImagesParameter_ValueChanged);
            }
            if(presentationModeParameter != null)
            {
                presentationModeParameter.ValueChanged -= new ParameterValueChangedHandler(presentationModeParameter_ValueChanged);
            }
            if (incrementalTrainingParameter != null)
            {
                incrementalTrainingParameter.ValueChanged -= new ParameterValueChangedHandler(incrementalTrainingParameter_ValueChanged);
            }
            // A worker still working is cancelled; either way the field is cleared so the next
            // TrainCode or UntrainCode starts with a fresh worker.
            if (this.trainModelWorker != null)
            {
                if (this.trainModelWorker.IsWorking)
                {
                    this.trainModelWorker.Cancel();
                }
                this.trainModelWorker = null;
            }
            if (this.deleteTrainDataWorker != null)
            {
                if (this.deleteTrainDataWorker.IsWorking)
                {
                    this.deleteTrainDataWorker.Cancel();
                }
                this.deleteTrainDataWorker = null;
            }

            if (this._MainGuiManager != null)
            {
                this._MainGuiManager.IncomingDataProgressChanged -= new ProgressReportHandler(mManager_IncomingDataProgressChanged);
            }

            if (this.mManager != null)
            {
                this.mManager.SnapshotCanceled -= new EventHandler(mManager_SnapshotCanceled);
                this.mManager.PresentationSvgArrived -= new SnapShotHandler(mManager_PresentationSvgArrived);
                this.mManager.LiveStreamFrameArrived -= new ManagerBase.LiveStreamFrameHandler(mManager_LiveStreamFrameArrived);
                this.mManager.ImageAreaArrived -= new SnapShotHandler(mManager_ImageAreaArrived);
                this.mManager.CanTrainChanged -= new CanTrainChangedEventHandler(this.mManager_CanTrainChanged);
                this.mManager.HttpPutTrainCodeCompleteArrived -= new HttpPutCodeHandler(mManager_HttpPutTrainCodeCompleteArrived);
            }

            if (this.readResultHistory != null)
            {
                this.readResultHistory.CodeReadArrived -= new CodeHandler(readResultHistory_CodeReadArrived);
                this.readResultHistory.SnapshotArrived -= new SnapShotHandler(readResultHistory_SnapshotArrived);
                ReadResultHistory.ImageHistoryCleared -= new EventHandler(readResultHistory_ImageHistoryCleared);
                this.readResultHistory.DisplaySnapshot -= new SnapShotHandler(readResultHistory_ImageReadyToBeDisplayed);
                this.readResultHistory.DisplayReadCode -= new CodeHandler(readResultHistory_CodeReadyToBeDisplayed);
                this.readResultHistory.DisplayBurstFilmStrip -= new InitBurstFilmStripHandler(readResultHistory_BurstImagesReadyToBeDisplayed);
                this.readResultHistory.CellMouseClick -= new EventHandler(readResultHistory_CellMouseClick);
                this.readResultHistory.UnInit();
            }

            this.UnSubscribeDependentParams();
            // Clear nodes list
            this.ClearTableViewNodes();

            // Reset clears latestSnapshot, so showing the pane after UnInit has nothing to
            // redisplay.
            this.Reset();

            this.UnInitPaneBase();
        }

        /// <summary>
        /// Turns developer mode on and shows the FPS panel; PerformLayout reruns
        /// ResultsPane_Layout, which gives the FPS panel a slot only in developer mode.
        /// </summary>
        public virtual void AddSecret()
        {
            DeveloperMode = true;
            this.panelFPS.Visible = DeveloperMode;
            this.PerformLayout();
        }

        /// <summary>
        /// Turns developer mode off and hides the FPS panel, then relays out so its slot is freed.
        /// </summary>
        public virtual void RemoveSecret()
        {
            DeveloperMode = false;
            this.panelFPS.Visible = DeveloperMode;
            this.PerformLayout();
        }

        /// <summary>
        /// Plain flag; DisplaySnapshot measures frame rate and ResultsPane_Layout reserves the FPS
        /// slot only while it is true.
        /// </summary>
        public virtual bool DeveloperMode
        {
            get
            {
                return developerMode;
            }

            set
            {
                developerMode = value;
            }
        }

        /// <summary>
        /// Live frames are shown only while the live display parameter exists and is true and the
        /// frame is non-null. The history selection is cleared before DisplaySnapshot, which reads
        /// the selected row to choose the background colour.
        /// </summary>
        private void mManager_LiveStreamFrameArrived(ManagerBase.LiveStreamFrameArgs e)
        {
            if ((liveDisplayEnabledParameter != null)
                && liveDisplayEnabledParameter.Value
                && (e.LiveStreamFrame != null))
            {
                readResultHistory.ClearSelection(true);
                DisplaySnapshot(e.LiveStreamFrame);
            }
        }

        /// <summary>
        /// Gets burst image list 
        /// </summary>
        public List<List<Snapshot>> ImageBurst
        {
            get
            {
                return readResultHistory.BurstHistory;
            }
        }
        #endregion

        #region Code Read Result methodes

        // stop showing the timestamp after something changes in the live image
        private void timerViewer_Tick(object sender, System.EventArgs e)
        {
            // Fires 500 ms after a code read restarted the timer, unless DisplaySnapshot stopped
            // it because an image arrived meanwhile. The viewer is emptied and turned blue; the
            // overlay stays if a presentation graphic arrived, and the flag is cleared so the next
            // read's tick removes it.
            if (!this.IsDisposed)
            {
                timerViewer.Stop();
                this.viewer.Snapshot = null;

                this.viewer.BackColor = System.Drawing.Color.Blue;
                if (!mPresentationSvgPresent)
                {
                    this.viewer.SvgOverlay = null;
                }
                this.mPresentationSvgPresent = false;
            }
        }

        /// <summary>
        /// Handles each new read while a manager is bound: shows its code and time, hides the film
        /// strip and restarts the 500 ms timer that empties the viewer if no image follows. When
        /// image transfer is on, active image transfer is off or missing, and the device lacks
        /// camera image transfer, a snapshot worker is started to fetch the image, with its
        /// progress sent to the status bar. When transfer is off the viewer is emptied at once.
        /// </summary>
        private void readResultHistory_CodeReadArrived(object sender, CodeReadEventArgs e)
        {
            if ((!this.IsDisposed) && (this.mManager != null))
            {
                timerViewer.Stop();
                timerViewer.Start();

                // The newest read is the last entry of ReadHistory.
                DisplayCurrentCodeRead(this.readResultHistory.ReadHistory[this.readResultHistory.ReadHistory.Count - 1]);
                DisplayFilmStrip(false);

                bool transferRequired = (this.transferImageParameter != null) && (this.transferImageParameter.Value);

                // Devices without camera device image transfer (DM85x0) request the image
                // explicitly, unless active image transfer is switched on.
                if (this.activeImageTransferParameter == null || !this.activeImageTransferParameter.Value)
                {
                    bool isDM85x0 = !mManager.DeviceDetails.Supports(ApplicationFeature.CameraDeviceImageTransfer);

                    if (transferRequired)
                    {
                        if (isDM85x0)
                        {
                            // Only the newest snapshot worker reports progress; the handler is
                            // detached from the previous worker before the new one starts.
                            if (lastSnapshotWorker != null)
                            {
                                lastSnapshotWorker.ProgressChanged -= new ProgressReportHandler(this.snapshotWorker_ProgressChanged);
                            }
                            ManagerBase.SnapshotWorker tmp = this.mManager.GetSnapshotWorker();
                            lastSnapshotWorker = tmp;
                            tmp.ProgressChanged += new ProgressReportHandler(this.snapshotWorker_ProgressChanged);
                            tmp.StartWorker();
                        }
                    }
                }

                // With transfer off no image will follow this read, so the viewer is emptied now
                // rather than after the timer.
                if (!transferRequired)
                {
                    this.viewer.BackColor = System.Drawing.Color.Blue;
                    this.viewer.SvgOverlay = null;
                    this.viewer.Snapshot = null;
                }
            }
        }

        /// <summary>
        /// A cleared image history resets the viewer, labels and film strip through ClearHistory.
        /// </summary>
        private void readResultHistory_ImageHistoryCleared(object sender, EventArgs e)
        {
            this.ClearHistory();
        }

        /// <summary>
        /// Image currently held by the viewer, or null when it has none.
        /// </summary>
        public System.Drawing.Image GetViewerImage
        {
            get
            {
                return this.viewer.Image;
            }
        }

        /// <summary>
        /// Returns the stored latestSnapshot, which may differ from what the viewer shows while the
        /// pane is hidden.
        /// </summary>
        public Snapshot GetLatestSnapshot
        {
            get
            {
                return this.latestSnapshot;
            }
        }

        /// <summary>
        /// Image areas from the manager go straight to the display path like any other snapshot.
        /// </summary>
        private void mManager_ImageAreaArrived(object sender, SnapShotEventArgs e)
        {
            DisplaySnapshot(e.Snapshot);
        }

        /// <summary>
        /// The learn button's enabled state follows the manager's value with no other checks.
        /// </summary>
        private void mManager_CanTrainChanged(object sender, CanTrainChangedEventArgs e)
        {
            this.buttonXPLearnCode.Enabled = e.CanTrainCode;
        }

        /// <summary>
        /// Snapshots delivered by the history go to the same display path as other images.
        /// </summary>
        private void readResultHistory_SnapshotArrived(object sender, SnapShotEventArgs e)
        {
            DisplaySnapshot(e.Snapshot);
            // If Parameter is not available and image is requested by object trigger we shold not 
            // receive responnse so enable train button.
            if (signalStrengthParameter == null)
            {
                OnProgressChanged(new TaskProgressArgs(0, 0, 0, UIResources.GetString("FormMainConnected")));
            }
        }

        /// <summary>
        /// Film strip visibility is refreshed only when a snapshot was given; a null snapshot
        /// leaves the strip as it is.
        /// </summary>
        private void readResultHistory_ImageReadyToBeDisplayed(object sender, SnapShotEventArgs e)
        {
            DisplaySnapshot(e.Snapshot);
            if (e.Snapshot != null)
            {
                this.UpdateFilmStrip();
            }
        }

        /// <summary>
        /// Shows the read chosen in the history grid in the selected read labels.
        /// </summary>
        private void readResultHistory_CodeReadyToBeDisplayed(object sender, CodeReadEventArgs e)
        {
            DisplayCurrentCodeRead(e.Result);
        }

        /// <summary>
        /// Passes the burst images and ImageIndex straight to the film strip.
        /// </summary>
        private void readResultHistory_BurstImagesReadyToBeDisplayed(object sender, InitBurstFilmStripEventArgs e)
        {
            filmStripContainer.InitLists(e.Burst, e.ImageIndex);
        }

        /// <summary>
        /// A click in the history grid rechecks whether the selection is a burst and shows or hides
        /// the film strip.
        /// </summary>
        private void readResultHistory_CellMouseClick(object sender, EventArgs e)
        {
            this.UpdateFilmStrip();
        }

        /// <summary>
        /// Clears the code, time stamp and FPS texts; ClearHistory clears the matching tool tips
        /// separately.
        /// </summary>
        private void ClearCurrentCodeReadLabels()
        {
            this.labelCode.Text = string.Empty;
            this.labelArrivalTime.Text = string.Empty;
            this.labelFPS.Text = string.Empty;
        }

        /// <summary>
        /// Shows the read's code string, empty when null, and its arrival time; a null read throws.
        /// The code is measured with the pane's font and the tool tip carries the full text only
        /// when it is wider than the label: a 300 px string in a 250 px label gets the tool tip, a
        /// 200 px string gets an empty one.
        /// </summary>
        private void DisplayCurrentCodeRead(DataManReadResult codeRead)
        {
            if (codeRead == null)
            {
                throw new ArgumentNullException("codeRead");
            }

            // Set code label text and tool tip
            string tmp = codeRead.CodeString;
            if (tmp == null)
            {
                tmp = string.Empty;
            }
            this.labelCode.Text = tmp;

            // Attempt to provide wrapped soft text on the label.
            using (Graphics g = this.labelCode.CreateGraphics())
            {
                SizeF strSize = g.MeasureString(tmp, this.Font);
                this.toolTipCode.SetToolTip(this.labelCode, strSize.Width <= this.labelCode.Width ? string.Empty : tmp);
            }

            DisplayCurrentCodeArrivalTime(codeRead);
        }

        /// <summary>
        /// Formats the time stamp with the current UI culture's long time pattern widened to
        /// milliseconds by replacing "ss" with "ss.fff": "h:mm:ss tt" becomes "h:mm:ss.fff tt",
        /// giving for example 3:04:05.123 PM. A pattern without "ss" shows no milliseconds. A null
        /// read throws.
        /// </summary>
        private void DisplayCurrentCodeArrivalTime(DataManReadResult codeRead)
        {
            if (codeRead == null)
            {
                throw new ArgumentNullException("codeRead");
            }

            string decodeTimeString = codeRead.DecodeTime.ToString();

            DateTimeFormatInfo dtfi = Application.CurrentCulture.DateTimeFormat;
            string timeWithMillisecondsPattern = dtfi.LongTimePattern.Replace(@"ss", @"ss.fff");
            string tmp = codeRead.TimeStamp.ToString(timeWithMillisecondsPattern);
            if (tmp == null)
            {
                tmp = string.Empty;
            }

            this.labelArrivalTime.Text = tmp;
        }

        /// <summary>
        /// Central display path for every image source. It stops the blanking timer, records the
        /// snapshot and returns early while the pane is hidden, leaving ResultsPane_VisibleChanged
        /// to catch up. Otherwise it shows the image and its graphics, chooses the background,
        /// updates the FPS reading in developer mode, hands the snapshot to the manager's image
        /// window and raises ImageDisplayed; a null snapshot empties image and overlay.
        /// </summary>
        private void DisplaySnapshot(Snapshot snapshot)
        {
            this.timerViewer.Stop();
            // At initialization, we want to remember a snapshot that we got after the mManger.LiveStreamFrameArrived event,
            // in case when the ResultsPane starts minimized, when restored the image can be shown.
            this.latestSnapshot = snapshot;
            this.latestSnapshotChanged = true;

            // no need to display anything if non-visible
            if (!this.Visible)
            {
                return;
            }

            this.viewer.Snapshot = snapshot;
            // Background for an empty viewer: black with no selected history row, blue with one.
            Color gb = this.readResultHistory.SelectedRow == null ? Color.Black : Color.Blue;

            if (this.viewer.Snapshot == null)
            {
                this.viewer.BackColor = gb;
                this.viewer.SvgOverlay = null;
            }
            else if (this.viewer.Image == null && snapshot.SvgData != null)
            {
                this.viewer.BackColor = Color.Black;
            }

            // Deciding rule: an image always gets black, no image gets the selection-based colour,
            // regardless of the branch above.
            if (this.viewer.Image == null)
            {
                this.viewer.BackColor = gb;
            }
            else
            {
                this.viewer.BackColor = Color.Black;
            }
     
            // FPS over the last ten arrivals is (entries - 1) divided by the seconds from oldest
            // to newest. Example: ten entries spanning 3 s give 9 / 3 = 3.0. The very first
            // arrival spans 0 s and leaves the label unchanged.
            if (DeveloperMode)
            {
                if (imageArrivalTimes.Count >= 10)
                {
                    imageArrivalTimes.Dequeue();
                }
                DateTime tdt = DateTime.Now;
                imageArrivalTimes.Enqueue(tdt);
                TimeSpan span = tdt - imageArrivalTimes.Peek();
                double diff = span.TotalSeconds;
                if (!diff.Equals(0.0))
                {
                    double result = (imageArrivalTimes.Count - 1) / diff;
                    labelFPS.Text = result.ToString("F1");
                }
            }
            this.viewer.SvgOverlay = snapshot != null ? snapshot.SvgData : null;
            // Runs for a null snapshot too, passing null on to the manager.
            this.mManager.SetImageWindowSnapshot(snapshot);

            this.OnImageDisplayed(EventArgs.Empty);
        }

        /// <summary>
        /// Any value below the maximum reports a transfer in progress, reaching it reports the
        /// connected message. Example: 40 of 100 gives the transferring text, 100 of 100 the
        /// connected text.
        /// </summary>
        private string GetImageTransferProgressMessage(int progressValue, int progressMaximum)
        {
            // for setup tool, a "progress" of 100% => general ready message
            if (progressValue < progressMaximum)
            {
                return UIResources.GetString("StatusBarStatusTransferringImage");
            }

            return UIResources.GetString("connectedString");
        }

        /// <summary>
        /// Rebuilds the progress with the transfer message and forwards it through
        /// OnProgressChanged, which drops it while tuning is active.
        /// </summary>
        private void snapshotWorker_ProgressChanged(object sender, TaskProgressArgs e)
        {
            if (!this.IsDisposed)
            {
                TaskProgressArgs progress =
                    new TaskProgressArgs(
                        e.Minimum,
                        e.Maximum,
                        e.Value,
                        this.GetImageTransferProgressMessage(e.Value, e.Maximum)
                    );

                this.OnProgressChanged(progress);
            }
        }

        /// <summary>
        /// A cancelled snapshot returns the status bar to the connected message with an empty 0 of
        /// 0 progress.
        /// </summary>
        private void mManager_SnapshotCanceled(object sender, EventArgs e)
        {
            if (!this.IsDisposed)
            {
                // put normal progress bar message
                TaskProgressArgs progress = new TaskProgressArgs(0, 0, 0, UIResources.GetString("connectedString"));
                this.OnProgressChanged(progress);
            }
        }

        /// <summary>
        /// Raised after each zoom change by ZoomIn, ZoomOut, FitImage and a presentation graphic.
        /// </summary>
        public event EventHandler ZoomFacChanged;

        private void OnZoomFacChanged(EventArgs e)
        {
            if (ZoomFacChanged != null)
            {
                ZoomFacChanged(this, e);
            }
        }

        /// <summary>
        /// The zoom center is the cursor position recorded when the menu opened, made relative to
        /// the viewer: RectangleToScreen on the viewer's Location, which is (0, 0) while it is
        /// docked to fill, yields its screen origin. Example: cursor at (500, 300) with the viewer
        /// origin at (200, 150) zooms around (300, 150).
        /// </summary>
        private void menuItemZI_Click(object sender, EventArgs e)
        {
            Point relativeCenter = new Point(lastMousePos.X - viewer.RectangleToScreen(new Rectangle(viewer.Location, viewer.Size)).X, lastMousePos.Y - viewer.RectangleToScreen(new Rectangle(viewer.Location, viewer.Size)).Y);

            this.ZoomIn(relativeCenter);
        }

        /// <summary>
        /// Same center calculation as menuItemZI_Click, then one zoom out step.
        /// </summary>
        private void menuItemZO_Click(object sender, EventArgs e)
        {
            Point relativeCenter = new Point(lastMousePos.X - viewer.RectangleToScreen(new Rectangle(viewer.Location, viewer.Size)).X, lastMousePos.Y - viewer.RectangleToScreen(new Rectangle(viewer.Location, viewer.Size)).Y);

            this.ZoomOut(relativeCenter);
        }

        /// <summary>
        /// Same center calculation as menuItemZI_Click, then back to fit.
        /// </summary>
        private void menuItemFI_Click(object sender, EventArgs e)
        {
            Point relativeCenter = new Point(lastMousePos.X - viewer.RectangleToScreen(new Rectangle(viewer.Location, viewer.Size)).X, lastMousePos.Y - viewer.RectangleToScreen(new Rectangle(viewer.Location, viewer.Size)).Y);

            this.FitImage(relativeCenter);
        }

        /// <summary>
        /// This object provides all the actual background funtionality of
        /// the Setup Tool.  It is analgous to the Model from the MVC pattern.
        /// </summary>
        [
            ReadOnly(true),
            Browsable(false),
            Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")
        ]
        public override ManagerBase Manager
        {
            get
            {
                return mManager;
            }
            // A non-null manager is stored and bound through Init only when it already has a setup
            // container; otherwise it is held without binding. Assigning null runs UnInit while
            // the old manager is still stored, then clears it. UnInit runs only when null is
            // assigned.
            set
            {
                if (value != null)
                {
                    mManager = value;

                    if (mManager.SetupContainer != null)
                    {
                        Init();
                    }
                }
                else if (mManager != null)
                {
                    UnInit();

                    mManager = null;
                }
            }
        }

        [
            Browsable(true),
            Category("Layout"),
            Description("This is the dockstyle that the pane was designed to have")
        ]
        public override DockStyle RecommendedDockStyle
        {
            get
            {
                return DockStyle.Fill;
            }
        }

        /// <summary>
        /// Forwards progress only when no tuning pane exists, or when one exists and a manager is
        /// bound and not tuning; with a tuning pane but no manager, or during active tuning, this
        /// pane's reports are dropped.
        /// </summary>
        protected override void OnProgressChanged(TaskProgressArgs e)
        {
            if (((PaneManager.TuningPane == null)
                || ((PaneManager.TuningPane != null)
                && (this.mManager != null)
                && (!this.mManager.TuningActive))))
            {
                base.OnProgressChanged(e);
            }
        }

        [
            Description("This indicates if the pane supports live display")
        ]
        public override bool SupportsLiveDisplay
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the ID of the selected burst image
        /// </summary>
        public int BurstID
        {
            get
            {
                return readResultHistory.BurstID;
            }
        }

        /// <summary>
        /// Showing expands the film strip panel and hiding collapses it; the manager is notified
        /// either way so its save burst menu follows the same flag.
        /// </summary>
        private void DisplayFilmStrip(bool doDisplay)
        {
            if (doDisplay)
            {
                if (!this.filmStripContainer.Visible)
                {
                    this.filmStripContainer.Visible = true;
                }
                if (this.splitContainerViewer.Panel1Collapsed)
                {
                    this.splitContainerViewer.Panel1Collapsed = false;
                }
            }
            else
            {
                this.filmStripContainer.Visible = false;
                this.splitContainerViewer.Panel1Collapsed = true;
            }

            this.mManager.OnSaveBurstMenuMsg(new ManagerBase.SaveBurstMenuEventArgs(doDisplay));
        }

        /// <summary>
        /// The history's answer about the current selection being a burst decides whether the film
        /// strip is shown.
        /// </summary>
        private void UpdateFilmStrip()
        {
            bool isBurst = this.readResultHistory.IsCurrentSelectionBurst(true);
            this.DisplayFilmStrip(isBurst);
        }

        /// <summary>
        /// Forgets the stored snapshot and its changed flag, so becoming visible afterwards
        /// redisplays nothing.
        /// </summary>
        public override void Reset()
        {
            this.latestSnapshot = null;
            this.latestSnapshotChanged = false;
        }

        public override void ResetReadResultHistory()
        {
            readResultHistory.Reset();
        }

        /// <summary>
        /// Returns the viewer to its empty state: zoom 1.0, empty labels and tool tips, empty and
        /// collapsed film strip, black background, no image and no overlay. The zoom menu items
        /// keep their enabled states.
        /// </summary>
        public void ClearHistory()
        {
            this.zoomFac = 1.0f;
            this.viewer.Zoom(new Point(-1, -1), 1.0f);
            this.ClearCurrentCodeReadLabels();
            this.filmStripContainer.InitLists(null,0);
            this.splitContainerViewer.Panel1Collapsed = true;
            this.viewer.BackColor = System.Drawing.Color.Black;
            this.viewer.Snapshot = null;
            this.viewer.SvgOverlay = null;

            this.latestSnapshot = null;

            toolTipCode.SetToolTip(this.labelCode, string.Empty);
            toolTipCode.SetToolTip(this.labelArrivalTime, string.Empty);
        }

        [
            Browsable(false),
            Description("This provides copy functionality."),
            ReadOnly(true)
        ]
        public override void Copy()
        {
            // Clipboard commands act on the history grid only while the pane is visible and are
            // ignored otherwise.
            if (!this.Visible)
            {
                return;
            }

            this.readResultHistory.Copy();
        }

        [
            Browsable(false),
            Description("This provides cut functionality."),
            ReadOnly(true)
        ]
        public override void Cut()
        {
            // Same visibility rule as Copy.
            if (!this.Visible)
            {
                return;
            }

            this.readResultHistory.Cut();
        }

        [
            Browsable(false),
            Description("This provides paste functionality."),
            ReadOnly(true)
        ]
        public override void Paste()
        {
            // Same visibility rule as Copy.
            if (!this.Visible)
            {
                return;
            }

            this.readResultHistory.Paste();
        }
        #endregion

        /// <summary>
        /// Shows a snapshot that arrived while hidden; since DisplaySnapshot sets the flag again,
        /// every later show redisplays latestSnapshot until Reset clears it.
        /// </summary>
        private void ResultsPane_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible && this.latestSnapshotChanged)
            {
                DisplaySnapshot(this.latestSnapshot);
            }
        }

        /// <summary>
        /// Entry for the check box row: the width to give a control and the parameter deciding
        /// whether it gets a slot, where null means no slot.
        /// </summary>
        internal class ControlProps
        {
            internal int width;
            internal BooleanParameter param;
        }

        /// <summary>
        /// Recomputes positions from the current width. Controls in the check box row whose
        /// parameter exists are spread with equal gaps, gap = (Width - total width) / (count + 1).
        /// Example: width 745 with 142, 100 and 130 px controls gives (745 - 372) / 4 = 93, so
        /// lefts 93, 328 and 521. The setup buttons split the width in quarters, and the learn and
        /// brightness buttons share three equal gaps.
        /// </summary>
        private void ResultsPane_Layout(object sender, LayoutEventArgs e)
        {
            // distribution of three group checkboxes
            uint minSpacer = 16;
            // Controls are added from left to right and the placement loop below walks the keys to
            // position them.
            Dictionary<Control, ControlProps> checkboxWidthsVisibilities = new Dictionary<Control, ControlProps>(4);

            ControlProps cp = new ControlProps();
            cp.width = checkBoxTransferImage.Width;
            cp.param = transferImageParameter;
            checkboxWidthsVisibilities.Add(checkBoxTransferImage, cp);

            // With focus feedback, transfer all burst images sits under transfer image in the same
            // slot, so that slot widens to 16 px plus transfer all's preferred width when transfer
            // all is shown. Without focus feedback, transfer all gets its own slot and a fixed 32
            // px height.
            if (focusFeedbackParameter != null)
            {
                this.checkBoxTransferAllImages.AutoSize = true;
                if ((mManager != null) && (transferAllBurstImagesParameter != null)
                    && mManager.EvaluateExpression(transferAllBurstImagesParameter.Show, transferAllBurstImagesParameter))
                {
                    checkboxWidthsVisibilities[checkBoxTransferImage].width = Math.Max(checkBoxTransferImage.Width, (int)minSpacer + checkBoxTransferAllImages.PreferredSize.Width);
                }

                cp = new ControlProps();
                cp.width = checkBoxFocusFeedback.PreferredSize.Width;
                cp.param = focusFeedbackParameter;
                checkboxWidthsVisibilities.Add(checkBoxFocusFeedback, cp);
            }
            else
            {
                this.checkBoxTransferAllImages.AutoSize = false;
                this.checkBoxTransferAllImages.Height = 32;
                cp = new ControlProps();
                cp.width = checkBoxTransferAllImages.PreferredSize.Width;
                cp.param = transferAllBurstImagesParameter;
                checkboxWidthsVisibilities.Add(checkBoxTransferAllImages, cp);
            }

            cp = new ControlProps();
            cp.width = checkBoxLiveDisplay.Width;
            cp.param = liveDisplayEnabledParameter;
            checkboxWidthsVisibilities.Add(checkBoxLiveDisplay, cp);

            // In developer mode the FPS panel takes the rightmost slot.
            if(this.DeveloperMode)
            {
                cp = new ControlProps();
                cp.width = this.panelFPS.Width;
                cp.param = liveDisplayEnabledParameter; // if the ShowFPS is being added show it only with LiveDisplay
                checkboxWidthsVisibilities.Add(this.panelFPS, cp);
            }

            int numCheckboxesDisplayed = 0;
            int checkboxesWidth = 0;
            foreach (Control ctrl in checkboxWidthsVisibilities.Keys)
            {
                if (checkboxWidthsVisibilities[ctrl].param != null)
                {
                    ++numCheckboxesDisplayed;
                    checkboxesWidth += checkboxWidthsVisibilities[ctrl].width;
                }
            }

            // Integer division; when the controls are wider than the pane the gap becomes small or
            // negative.
            int spacer = (this.Width - checkboxesWidth) / (numCheckboxesDisplayed + 1);

            // While the gap is under 5 px, the focus feedback box, or without it the transfer all
            // box, shrinks 1 px at a time down to its 30 px minimum width, recomputing the gap
            // each step; past that minimum the gap is left as it is.
            if (focusFeedbackParameter != null)
            {
                while ((spacer < 5) && (checkBoxFocusFeedback.Width > checkBoxFocusFeedback.MinimumSize.Width))
                {
                    checkboxWidthsVisibilities[checkBoxFocusFeedback].width -= 1;
                    checkBoxFocusFeedback.Width = checkboxWidthsVisibilities[checkBoxFocusFeedback].width;
                    checkboxesWidth -= 1;
                    spacer = (this.Width - checkboxesWidth) / (numCheckboxesDisplayed + 1);
                }
            }
            else
            {
                while ((spacer < 5) && (checkBoxTransferAllImages.Width > checkBoxTransferAllImages.MinimumSize.Width))
                {
                    checkboxWidthsVisibilities[checkBoxTransferAllImages].width -= 1;
                    checkBoxTransferAllImages.Width = checkboxWidthsVisibilities[checkBoxTransferAllImages].width;
                    checkboxesWidth -= 1;
                    spacer = (this.Width - checkboxesWidth) / (numCheckboxesDisplayed + 1);
                }
            }

            // Each shown control gets a gap and then its width; controls without a parameter take
            // no space.
            int left = 0;

            foreach (Control ctrl in checkboxWidthsVisibilities.Keys)
            {
                if (checkboxWidthsVisibilities[ctrl].param != null)
                {
                    left += spacer;
                    ctrl.Left = left;
                    ctrl.Width = checkboxWidthsVisibilities[ctrl].width;
                    left += checkboxWidthsVisibilities[ctrl].width;
                }
            }

            // With focus feedback, transfer image moves to the top and transfer all sits 16 px
            // further right directly below it; otherwise both line up with the live display box.
            if (focusFeedbackParameter != null)
            {
                this.checkBoxTransferImage.Top = 0;
                this.checkBoxTransferAllImages.Location = new Point(this.checkBoxTransferImage.Left + (int)minSpacer, this.checkBoxTransferImage.Bottom);
            }
            else
            {
                this.checkBoxTransferImage.Top = this.checkBoxLiveDisplay.Top;
                this.checkBoxTransferAllImages.Top = this.checkBoxLiveDisplay.Top;
            }

            if ((this.setup1EnabledParameter != null)
                    || (this.setup2EnabledParameter != null)
                    || (this.setup3EnabledParameter != null)
                    || (this.setup4EnabledParameter != null))
            {
                // A quarter of the width per setup button, at least 30 px, with a 10 px left
                // margin and 20 px less width. Example: width 745 gives 186, so buttons at x = 10,
                // 196, 382 and 568, each 166 px wide.
                int buttonWidth = Math.Max(30, this.Width / 4);

                this.buttonXP1.Location = new System.Drawing.Point(10, 4);
                this.buttonXP1.Size = new System.Drawing.Size(buttonWidth - 20, 24);
                this.buttonXP2.Location = new System.Drawing.Point(buttonWidth + 10, 4);
                this.buttonXP2.Size = new System.Drawing.Size(buttonWidth - 20, 24);
                this.buttonXP3.Location = new System.Drawing.Point(2 * buttonWidth + 10, 4);
                this.buttonXP3.Size = new System.Drawing.Size(buttonWidth - 20, 24);
                this.buttonXP4.Location = new System.Drawing.Point(3 * buttonWidth + 10, 4);
                this.buttonXP4.Size = new System.Drawing.Size(buttonWidth - 20, 24);

                this.UpdateSetupSelectionButtonText();
            }

            #region set position Learn Code and Optimize Brightness buttons
            {
                // Three equal gaps of at least 10 px around the two buttons. Example: width 745
                // with two 152 px buttons gives (745 - 304) / 3 = 147, placing them at x = 147 and
                // x = 446.
                int spacing = Math.Max(10, (this.Width - this.buttonXPLearnCode.Width - this.buttonXPOptBrightness.Width) / 3);
                this.buttonXPLearnCode.Location = new System.Drawing.Point(spacing, this.buttonXPLearnCode.Top);
                this.buttonXPOptBrightness.Location = new System.Drawing.Point((2 * spacing) + this.buttonXPLearnCode.Width, this.buttonXPOptBrightness.Top);

                // Make sure the label width is always correct based on the available control width
                this.labelCode.Width = this.groupBoxLastRead.Width - labelCode.Location.X - 16;
            }
            #endregion
        }

        /// <summary>
        /// Learn caption when decoder optimization reads "off" or incremental training is on,
        /// learned caption otherwise. Reads optimizeDecoderParameter without a null check; Init
        /// calls it only after finding that parameter.
        /// </summary>
        private void buttonXPLearnCode_UpdateState()
        {
            if (this.optimizeDecoderParameter.ValueDescription == "off")
            {
                this.buttonXPLearnCode.Text = UIResources.GetString("bxpLearnCodeType");
            }
            else if (this.incrementalTrainingParameter != null)
            {
                if (this.incrementalTrainingParameter.Value)
                {
                    this.buttonXPLearnCode.Text = UIResources.GetString("bxpLearnCodeType");
                }
                else
                {
                    this.buttonXPLearnCode.Text = UIResources.GetString("bxpCodeTypeLearned");
                }
            }
            else
            {
                this.buttonXPLearnCode.Text = UIResources.GetString("bxpCodeTypeLearned");
            }
        }

        /// <summary>
        /// Switching incremental training changes between the learn and learned captions.
        /// </summary>
        private void incrementalTrainingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.buttonXPLearnCode_UpdateState();
        }

        /// <summary>
        /// Keeps the check box and the grid's enabled state in step with the device value.
        /// </summary>
        private void liveDisplayEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxLiveDisplay.Checked = this.liveDisplayEnabledParameter.Value;
            readResultHistory.Enabled = !this.liveDisplayEnabledParameter.Value;
        }

        /// <summary>
        /// Keeps the focus feedback box in step with the device value.
        /// </summary>
        private void focusFeedbackParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxFocusFeedback.Checked = focusFeedbackParameter.Value;
        }

        /// <summary>
        /// Writes every check change to the device; the resulting parameter change comes back
        /// through transferImageParameter_ValueChanged, which sets the same value and so raises no
        /// further change.
        /// </summary>
        private void checkBoxTransferImage_CheckedChanged(object sender, EventArgs e)
        {
            if (transferImageParameter != null)
            {
                transferImageParameter.Value = checkBoxTransferImage.Checked;
            }
        }

        /// <summary>
        /// Writes the box to the device parameter when it exists.
        /// </summary>
        private void checkBoxTransferAllImages_CheckedChanged(object sender, EventArgs e)
        {
            if (transferAllBurstImagesParameter != null)
            {
                transferAllBurstImagesParameter.Value = checkBoxTransferAllImages.Checked;
            }
        }

        /// <summary>
        /// Only progress for the image resource "/svg_image.img" reaches the status bar. When the
        /// transfer is complete the value is reset to 0 so the bar empties while the message
        /// switches to connected.
        /// </summary>
        private void mManager_IncomingDataProgressChanged(object sender, TaskProgressArgs e)
        {
            if (!this.IsDisposed)
            {
                if (e.Message != "/svg_image.img")
                    return;

                TaskProgressArgs progress =
                    new TaskProgressArgs(
                        e.Minimum,
                        e.Maximum,
                        e.Value,
                        this.GetImageTransferProgressMessage(e.Value, e.Maximum)
                    );

                if (e.Value == e.Maximum)
                {
                    progress.Value = 0;
                }

                this.OnProgressChanged(progress);
            }
        }

        /// <summary>
        /// Finds the button whose setup parameter raised the change and sets its icon to the check
        /// when enabled or the cross when disabled; any other sender leaves all buttons unchanged.
        /// </summary>
        private void SetupEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (sender is BooleanParameter)
            {
                Button selectButton = null;
                BooleanParameter current = sender as BooleanParameter;
                if (current == this.setup1EnabledParameter)
                {
                    selectButton = this.buttonXP1;
                }
                if (current == this.setup2EnabledParameter)
                {
                    selectButton = this.buttonXP2;
                }
                if (current == this.setup3EnabledParameter)
                {
                    selectButton = this.buttonXP3;
                }
                if (current == this.setup4EnabledParameter)
                {
                    selectButton = this.buttonXP4;
                }

                if (selectButton != null)
                {
                    selectButton.ImageIndex = current.Value ? 0 : 1;
                }
            }
        }

        /// <summary>
        /// Ctrl+click toggles setup 1 alone. A plain click enables setup 1, pumps the message loop
        /// ten times with 20 ms pauses, about 200 ms in all, and then disables every other present
        /// setup, so setup 1 is on before any other is turned off.
        /// </summary>
        private void buttonXP1_Click(object sender, System.EventArgs e)
        {
            // GetAsyncKeyState sets the sign bit while the key is down, so a negative value means
            // Ctrl is held during the click.
            if (NativeMethods.GetAsyncKeyStateThroughWinApi(VK_CONTROL) < 0)
            {
                this.setup1EnabledParameter.Value = !this.setup1EnabledParameter.Value;
            }
            else
            {
                this.setup1EnabledParameter.Value = true;
                for (int i = 0; i < 10; i++)
                {
                    System.Threading.Thread.Sleep(20);
                    System.Windows.Forms.Application.DoEvents();
                }

                if (this.setup2EnabledParameter != null)
                {
                    this.setup2EnabledParameter.Value = false;
                }
                if (this.setup3EnabledParameter != null)
                {
                    this.setup3EnabledParameter.Value = false;
                }
                if (this.setup4EnabledParameter != null)
                {
                    this.setup4EnabledParameter.Value = false;
                }
            }
        }

        /// <summary>
        /// Same as buttonXP1_Click for setup 2, with setups 1, 3 and 4 switched off after the
        /// pause.
        /// </summary>
        private void buttonXP2_Click(object sender, EventArgs e)
        {
            if (NativeMethods.GetAsyncKeyStateThroughWinApi(VK_CONTROL) < 0)
            {
                this.setup2EnabledParameter.Value = !this.setup2EnabledParameter.Value;
            }
            else
            {
                this.setup2EnabledParameter.Value = true;
                for (int i = 0; i < 10; i++)
                {
                    System.Threading.Thread.Sleep(20);
                    System.Windows.Forms.Application.DoEvents();
                }

                if (this.setup1EnabledParameter != null)
                {
                    this.setup1EnabledParameter.Value = false;
                }
                if (this.setup3EnabledParameter != null)
                {
                    this.setup3EnabledParameter.Value = false;
                }
                if (this.setup4EnabledParameter != null)
                {
                    this.setup4EnabledParameter.Value = false;
                }
            }
        }

        /// <summary>
        /// Same as buttonXP1_Click for setup 3, with setups 1, 2 and 4 switched off after the
        /// pause.
        /// </summary>
        private void buttonXP3_Click(object sender, EventArgs e)
        {
            if (NativeMethods.GetAsyncKeyStateThroughWinApi(VK_CONTROL) < 0)
            {
                this.setup3EnabledParameter.Value = !this.setup3EnabledParameter.Value;
            }
            else
            {
                this.setup3EnabledParameter.Value = true;
                for (int i = 0; i < 10; i++)
                {
                    System.Threading.Thread.Sleep(20);
                    System.Windows.Forms.Application.DoEvents();
                }

                if (this.setup1EnabledParameter != null)
                {
                    this.setup1EnabledParameter.Value = false;
                }
                if (this.setup2EnabledParameter != null)
                {
                    this.setup2EnabledParameter.Value = false;
                }
                if (this.setup4EnabledParameter != null)
                {
                    this.setup4EnabledParameter.Value = false;
                }
            }
        }

        /// <summary>
        /// Same as buttonXP1_Click for setup 4, with setups 1, 2 and 3 switched off after the
        /// pause.
        /// </summary>
        private void buttonXP4_Click(object sender, EventArgs e)
        {
            if (NativeMethods.GetAsyncKeyStateThroughWinApi(VK_CONTROL) < 0)
            {
                this.setup4EnabledParameter.Value = !this.setup4EnabledParameter.Value;
            }
            else
            {
                this.setup4EnabledParameter.Value = true;
                for (int i = 0; i < 10; i++)
                {
                    System.Threading.Thread.Sleep(20);
                    System.Windows.Forms.Application.DoEvents();
                }

                if (this.setup1EnabledParameter != null)
                {
                    this.setup1EnabledParameter.Value = false;
                }
                if (this.setup2EnabledParameter != null)
                {
                    this.setup2EnabledParameter.Value = false;
                }
                if (this.setup3EnabledParameter != null)
                {
                    this.setup3EnabledParameter.Value = false;
                }
            }
        }

        /// <summary>
        /// A setup's translated name changed, so all four button captions are refreshed.
        /// </summary>
        private void SetupNameTranslatedChanged(object sender, EventArgs e)
        {
            this.UpdateSetupSelectionButtonText();
        }

        /// <summary>
        /// Each setup selection button shows the translated name of the setup with its index.
        /// </summary>
        private void UpdateSetupSelectionButtonText()
        {
            // Without a manager there is no setup tree to read; a button whose index has no setup
            // keeps its previous caption.
            if (this.mManager == null)
            {
                return;
            }
            Button[] setupSelButtons = { this.buttonXP1, this.buttonXP2, this.buttonXP3, this.buttonXP4 };
            for (int i = 0; i < setupSelButtons.Length; i++)
            {
                SetupTree setup = this.mManager.SetupContainer.SearchPublicSetupsById(i);
                if (setup != null)
                {
                    setupSelButtons[i].Text = setup.NameTranslated;
                }
            }
        }

        #region Code Read Event Handlers
        /// <summary>
        /// A presentation graphic is displayed, then zoom returns to fit with both zoom menu items
        /// enabled and ZoomFacChanged raised; mPresentationSvgPresent keeps its overlay through the
        /// next viewer timer tick.
        /// </summary>
        private void mManager_PresentationSvgArrived(object sender, SnapShotEventArgs e)
        {
            if (!this.IsDisposed)
            {
                this.DisplaySnapshot(e.Snapshot);
                this.zoomFac = 1.0f;
                zoomInToolStripMenuItem.Enabled = true;
                zoomOutToolStripMenuItem.Enabled = true;
                this.viewer.Zoom(new Point(-1, -1), this.zoomFac);
                this.OnZoomFacChanged(EventArgs.Empty);
                mPresentationSvgPresent = true;
            }
        }

        /// <summary>
        /// Toggles brightness optimization through its item-to-value table: "off" switches to the
        /// "on" value when that item exists; any other value, or "off" without an "on" item, writes
        /// the "off" value. Without the needed item the parameter stays unchanged.
        /// </summary>
        private void buttonXPOptBrightness_Click(object sender, EventArgs e)
        {
            if ((this.optimizeBrightnessParameter.ValueDescription == "off") && (this.optimizeBrightnessParameter.Items2Val.Contains(@"on")))
                this.optimizeBrightnessParameter.Value = (int)this.optimizeBrightnessParameter.Items2Val[@"on"];
            else if (optimizeBrightnessParameter.Items2Val.Contains(@"off"))
                this.optimizeBrightnessParameter.Value = (int)this.optimizeBrightnessParameter.Items2Val[@"off"];
        }

        /// <summary>
        /// A plain click trains conditionally, so UntrainCode may delete learned data instead of
        /// starting training.
        /// </summary>
        private void buttonXPLearnCode_Click(object sender, EventArgs e)
        {
            this.TrainCode(false);
        }

        /// <summary>
        /// On devices with multi-engine reporting: when any code type's learned flag is set and
        /// incremental training is off, starts the polling timer, deletes all trained data with a
        /// worker, waits for it and returns true. Nothing learned, incremental training on, a
        /// delete worker still working, or an exception returns false without deleting. Other
        /// devices toggle the optimize decoder parameter between its "on" and "off" items and
        /// return false.
        /// </summary>
        public bool UntrainCode(bool setTrainingActive)
        {
            if (this.mManager.DeviceDetails.Supports(ApplicationFeature.MultiEngineReporting))
            {
                bool vericodeLearned = (isLearnedVericodeParameter != null) && (isLearnedVericodeParameter.Value);
                bool dmLearned = (isLearnedDMParameter != null) && (isLearnedDMParameter.Value);
                bool qrLearned = (isLearnedQRParameter != null) && (isLearnedQRParameter.Value);
                bool DotCodeLearned = (isLearnedDotCodeParameter != null) && isLearnedDotCodeParameter.Value;
                bool oneDLearned = (isLearned1DParameter != null) && isLearned1DParameter.Value;
                bool isCodeLearned = (dmLearned || qrLearned || DotCodeLearned || oneDLearned || vericodeLearned);
                bool incrementalTraining = (incrementalTrainingParameter != null) && (incrementalTrainingParameter.Value);
                if (isCodeLearned && !incrementalTraining)
                {
                    try
                    {
                        // The timer's Tag records whether this call set TrainingActive, so the
                        // ending tick clears the flag only in that case.
                        if (setTrainingActive)
                        {
                            this.mManager.TrainingActive = true;
                        }
                        this.trainCodeButtonEnablePending.Set();
                        this.trainCodeButtonDisableTime = System.DateTime.Now;
                        this.trainCodeCompleteAndOptimizedCheck.Interval = 100;
                        this.trainCodeCompleteAndOptimizedCheck.Tag = setTrainingActive;
                        this.trainCodeCompleteAndOptimizedCheck.Tick += new System.EventHandler(this.trainCodeCompleteAndOptimizedCheck_Tick);
                        this.trainCodeCompleteAndOptimizedCheck.Start();

                        if (this.deleteTrainDataWorker == null)
                        {
                            this.deleteTrainDataWorker = this.mManager.GetTransmitDeleteTrainDataWorker(Cognex.GalnoRia.DataMan.Business.TrainData.All);
                            this.deleteTrainDataWorker.Completed += new EventHandler(this.deleteTrainDataWorker_Completed);
                            this.deleteTrainDataWorker.StartWorker();
                            // Blocks until the delete finishes; its Completed handler sets
                            // trainCodeWorkerComplete for the polling tick.
                            this.deleteTrainDataWorker.WaitForFinish();
                            return true;
                        }
                        else if (!this.deleteTrainDataWorker.IsWorking)
                        {
                            this.deleteTrainDataWorker = null;
                            this.deleteTrainDataWorker = this.mManager.GetTransmitDeleteTrainDataWorker(Cognex.GalnoRia.DataMan.Business.TrainData.All);
                            this.deleteTrainDataWorker.Completed += new EventHandler(this.deleteTrainDataWorker_Completed);
                            this.deleteTrainDataWorker.StartWorker();
                            this.deleteTrainDataWorker.WaitForFinish();
                            return true;
                        }
                    }
                    catch { }
                }
            }
            else if ((this.optimizeDecoderParameter.ValueDescription == "off") && (this.optimizeDecoderParameter.Items2Val.Contains(@"on")))
            {
                this.optimizeDecoderParameter.Value = (int)this.optimizeDecoderParameter.Items2Val[@"on"];
            }
            else if (this.optimizeDecoderParameter.Items2Val.Contains(@"off"))
            {
                this.optimizeDecoderParameter.Value = (int)this.optimizeDecoderParameter.Items2Val[@"off"];
            }

            return false;
        }

        /// <summary>
        /// Shorthand that trains without an image file or upload dialog.
        /// </summary>
        public void TrainCode(bool unconditionally)
        {
            this.TrainCode(unconditionally, null, null);
        }

        /// <summary>
        /// On multi-engine devices, trains unless unconditionally is false and UntrainCode has just
        /// deleted learned data. Training sets TrainingActive, starts the 100 ms polling timer with
        /// Tag true, and starts a new train worker for imageFileName. A given progress dialog is
        /// prepared and shown modally, and unconditionally also waits for the worker to finish.
        /// Exceptions end the attempt without a message. Other devices toggle the optimize decoder
        /// parameter between "on" and "off" instead.
        /// </summary>
        public void TrainCode(bool unconditionally, string imageFileName
            , Cognex.GalnoRia.DataMan.UIBase.Controls.ProgressDialogImgUpload progressDialogImgUpload)
        {
            if (this.mManager.DeviceDetails.Supports(ApplicationFeature.MultiEngineReporting))
            {
                if (unconditionally || (!this.UntrainCode(true)))
                {
                    try
                    {
                        this.progressDialogImgUpload = progressDialogImgUpload;
                        this.mManager.TrainingActive = true;
                        this.trainCodeButtonEnablePending.Set();
                        this.trainCodeButtonDisableTime = System.DateTime.Now;
                        this.trainCodeCompleteAndOptimizedCheck.Interval = 100;
                        this.trainCodeCompleteAndOptimizedCheck.Tag = true;
                        this.trainCodeCompleteAndOptimizedCheck.Tick += new System.EventHandler(this.trainCodeCompleteAndOptimizedCheck_Tick);
                        this.trainCodeCompleteAndOptimizedCheck.Start();
                        // A finished worker is dropped here; a new worker is requested on every
                        // call.
                        if (this.trainModelWorker != null
                            && !this.trainModelWorker.IsWorking)
                        {
                            trainModelWorker = null;
                        }
                        this.trainModelWorker = this.mManager.GetTransmitTrainCodeWorker(imageFileName);
                        this.trainModelWorker.ProgressChanged += new ProgressReportHandler(this.trainModelWorker_ProgressChanged);
                        this.trainModelWorker.Completed += new EventHandler(this.trainModelWorker_Completed);
                        this.trainModelWorker.Failed += new TaskMessageHandler(this.trainModelWorker_Failed);
                        if (this.progressDialogImgUpload != null)
                        {
                            this.progressDialogImgUpload.Cancelled += new EventHandler(this.trainModelWorker_Cancelled);
                            this.progressDialogImgUpload.Text = UIResources.GetString("ProgressDialogImgUploadCaption");
                        }
                        this.trainModelWorker.StartWorker();
                        if (this.progressDialogImgUpload != null)
                        {
                            this.progressDialogImgUpload.LabelPercent.Visible = true;
                            this.progressDialogImgUpload.LabelMessages.Visible = false;
                            this.progressDialogImgUpload.ButtonCancel.Enabled = true;
                            this.progressDialogImgUpload.ButtonCancel.Text = UIResources.GetString("ProgressBarCancelButtonCancelText");
                            this.progressDialogImgUpload.Value = 0;
                            this.progressDialogImgUpload.LabelMessages.Text = "";
                            // ShowDialog blocks until the Completed, Failed or Cancelled handler
                            // hides the dialog.
                            this.progressDialogImgUpload.ShowDialog();
                        }
                        if (unconditionally)
                        {
                            this.trainModelWorker.WaitForFinish();
                        }
                    }
                    catch { }
                }
            }
            else if ((this.optimizeDecoderParameter.ValueDescription == "off") && (this.optimizeDecoderParameter.Items2Val.Contains(@"on")))
            {
                this.optimizeDecoderParameter.Value = (int)this.optimizeDecoderParameter.Items2Val[@"on"];
            }
            else if (this.optimizeDecoderParameter.Items2Val.Contains(@"off"))
            {
                this.optimizeDecoderParameter.Value = (int)this.optimizeDecoderParameter.Items2Val[@"off"];
            }
        }

        /// <summary>
        /// This timer fires fairly often to check and see if the Learn Code
        /// Button should be re-enabled.
        /// </summary>
        private void trainCodeCompleteAndOptimizedCheck_Tick(object sender, System.EventArgs e)
        {
            // once this timer fires, enable the learn code button
            // if one of the following occured:
            // 1) Completeness event arrived and either optimize decoder arrived as well or
            //    time limit exceeded
            // 2) train code worker has finished and optimize decoder has arrived anyway

            // time limit is 10 seconds
            System.TimeSpan maxDelay = new System.TimeSpan(0, 0, 0, 10, 0);
            // Ends the run when the worker has finished and either the optimize decoder change or
            // the train complete message arrived, or once more than 10 s have passed since the
            // start. Example: worker done at 2 s with no other signal keeps polling until past 10
            // s; worker done plus a train complete message at 3 s ends at the next 100 ms tick.
            System.TimeSpan timeout = System.DateTime.Now.Subtract(trainCodeButtonDisableTime);
            // WaitOne(0) only tests the manual events; they stay set until the Reset calls below.
            bool trainCodeWorkerFinished = trainCodeWorkerComplete.WaitOne(0, false);
            bool optimizeDecoderFinished = trainCodeOptimized.WaitOne(0, false);
            bool trainCodeCompleteFinished = trainCodeCompleteEventArrived.WaitOne(0, false);
            if (((trainCodeWorkerFinished && (optimizeDecoderFinished || trainCodeCompleteFinished))
                || (timeout > maxDelay)))
            {
                this.trainCodeCompleteAndOptimizedCheck.Stop();
                this.trainCodeCompleteAndOptimizedCheck.Tick -= new System.EventHandler(this.trainCodeCompleteAndOptimizedCheck_Tick);
                // The Tag was set by TrainCode or UntrainCode to say whether this run owns the
                // TrainingActive flag.
                bool clearTrainingState = (bool)this.trainCodeCompleteAndOptimizedCheck.Tag;
                if (clearTrainingState)
                {
                    this.mManager.TrainingActive = false;
                }
                this.trainCodeWorkerComplete.Reset();
                this.trainCodeCompleteEventArrived.Reset();
                this.trainCodeOptimized.Reset();
            }
        }

        /// <summary>
        /// Hides the upload dialog, which lets ShowDialog in TrainCode return, detaches the
        /// worker's handlers and signals completion to the polling tick.
        /// </summary>
        private void trainModelWorker_Completed(object sender, System.EventArgs e)
        {
            if (this.progressDialogImgUpload != null)
            {
                this.progressDialogImgUpload.Hide();
                this.progressDialogImgUpload.Value = 0;
            }
            if (this.trainModelWorker != null)
            {
                this.trainModelWorker.ProgressChanged -= new ProgressReportHandler(this.trainModelWorker_ProgressChanged);
                this.trainModelWorker.Completed -= new EventHandler(this.trainModelWorker_Completed);
                this.trainModelWorker.Failed -= new TaskMessageHandler(this.trainModelWorker_Failed);
            }

            this.trainCodeWorkerComplete.Set();
        }

        /// <summary>
        /// Hides the dialog, cancels the worker and detaches this handler from the dialog; the
        /// polling tick still ends the run through its 10 s limit or the worker's own completion
        /// signal.
        /// </summary>
        private void trainModelWorker_Cancelled(object sender, System.EventArgs e)
        {
            if (this.progressDialogImgUpload != null)
            {
                this.progressDialogImgUpload.Hide();
            }

            // stop the train worker thread
            if (this.trainModelWorker != null)
            {
                this.trainModelWorker.Cancel();
                if (this.progressDialogImgUpload != null)
                {
                    this.progressDialogImgUpload.Cancelled -= new EventHandler(this.trainModelWorker_Cancelled);
                }
            }
        }

        /// <summary>
        /// A failure counts as worker completion for the polling tick, so the run ends as soon as
        /// one of the other signals arrived or the 10 s limit passes.
        /// </summary>
        private void trainModelWorker_Failed(object sender, TaskMessageArgs e)
        {
            if (this.progressDialogImgUpload != null)
            {
                this.progressDialogImgUpload.Hide();
                this.progressDialogImgUpload.Value = 0;
            }
            if (this.trainModelWorker != null)
            {
                this.trainModelWorker.ProgressChanged -= new ProgressReportHandler(this.trainModelWorker_ProgressChanged);
                this.trainModelWorker.Completed -= new EventHandler(this.trainModelWorker_Completed);
                this.trainModelWorker.Failed -= new TaskMessageHandler(this.trainModelWorker_Failed);
            }

            this.trainCodeWorkerComplete.Set();
        }

        /// <summary>
        /// Copies the worker's progress range and value onto the upload dialog when one is shown.
        /// </summary>
        private void trainModelWorker_ProgressChanged(object sender, TaskProgressArgs e)
        {
            if (this.progressDialogImgUpload != null)
            {
                this.progressDialogImgUpload.Minimum = e.Minimum;
                this.progressDialogImgUpload.Maximum = e.Maximum;
                this.progressDialogImgUpload.Value = e.Value;
            }
        }

        /// <summary>
        /// Completion of the delete counts as worker completion for the polling tick.
        /// </summary>
        private void deleteTrainDataWorker_Completed(object sender, EventArgs e)
        {
            if (this.deleteTrainDataWorker != null)
            {
                this.deleteTrainDataWorker.Completed -= new EventHandler(this.deleteTrainDataWorker_Completed);
            }

            this.trainCodeWorkerComplete.Set();
        }

        /// <summary>
        /// The manager supplies the trained state text directly.
        /// </summary>
        private void mManager_TrainedStateChanged(object sender, TrainedStateChangedEventArgs eventArgs)
        {
            this.SetLearnCodeToolTip(eventArgs.TrainStateText);
        }

        /// <summary>
        /// This is called any time something changes, just in case any of the
        /// state has been updated.
        /// </summary>
        private void SetLearnCodeToolTip()
        {
            this.SetLearnCodeToolTip(this.mManager.GenerateTrainedStateText());
        }

        /// <summary>
        /// Empty text removes the tool tip, null shows the localized untrained text, anything else
        /// is shown as given.
        /// </summary>
        private void SetLearnCodeToolTip(String text)
        {
            if (text == "")
            {
                this.toolTipButtons.SetToolTip(this.buttonXPLearnCode, string.Empty);
            }
            else if (text == null)
            {
                this.toolTipButtons.SetToolTip(this.buttonXPLearnCode, UIResources.GetString("sbUntrained"));
            }
            else
            {
                this.toolTipButtons.SetToolTip(this.buttonXPLearnCode, text);
            }
        }

        /// <summary>
        /// This event is checked when progress is received.  If it's received,
        /// train train enable may set, depending on state.
        /// </summary>
        private void optimizeDecoderParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // A successful wait consumes the pending signal, so the optimize change is recorded
            // only if it comes before the train complete message of the same run; the caption is
            // updated in every case.
            if (this.trainCodeButtonEnablePending.WaitOne(0, false))
            {
                this.trainCodeOptimized.Set();
            }
            this.buttonXPLearnCode_UpdateState();
        }
        private void mManager_HttpPutTrainCodeCompleteArrived(object sender, HttpPutCodeResult e)
        {
            // Records the train complete message only when it arrives before any optimize decoder
            // change of the same run, consuming the pending signal.
            if (this.trainCodeButtonEnablePending.WaitOne(0, false))
            {
                this.trainCodeCompleteEventArrived.Set();
            }
        }
        #endregion

        #region Exposure methods
        /// <summary>
        /// Keeps the brightness button tool tip showing the current exposure in seconds.
        /// </summary>
        private void exposureParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.toolTipButtons.SetToolTip(this.buttonXPOptBrightness, UIResources.GetString("lblExposure") + @": " + this.exposureParameter.ValueDescription);
        }
        /// <summary>
        /// Keeps the brightness button tool tip showing the current exposure in microseconds.
        /// </summary>
        private void exposureParameter_us_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.toolTipButtons.SetToolTip(this.buttonXPOptBrightness, UIResources.GetString("lblExposure_us") + @": " + this.exposureParameter_us.ValueString);
        }
        #endregion

        /// <summary>
        /// Reevaluates the Show and State expressions of each present parameter to set its
        /// control's visibility and enabled state. Setup buttons appear only when the device's
        /// legacy four-recipe support type is OnlyOne; otherwise each present setup button is
        /// hidden and disabled. Nothing happens without a manager.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (this.mManager == null)
            {
                return;
            }

            bool dm70x0 = this.mManager.DeviceDetails.LegacyFourRecipesSupportType == LegacyFourRecipeSupportType.OnlyOne;

            // update visibility and state of runtime controls
            if (this.optimizeBrightnessParameter != null)
            {
                this.buttonXPOptBrightness.Visible = mManager.EvaluateExpression(this.optimizeBrightnessParameter.Show, this.optimizeBrightnessParameter);
                this.buttonXPOptBrightness.Enabled = mManager.EvaluateExpression(this.optimizeBrightnessParameter.State, this.optimizeBrightnessParameter);
            }

            if (this.liveDisplayEnabledParameter != null)
            {
                this.checkBoxLiveDisplay.Visible = mManager.EvaluateExpression(this.liveDisplayEnabledParameter.Show, this.liveDisplayEnabledParameter);
                this.checkBoxLiveDisplay.Enabled = mManager.EvaluateExpression(this.liveDisplayEnabledParameter.State, this.liveDisplayEnabledParameter);
            }

            if (this.focusFeedbackParameter != null)
            {
                this.checkBoxFocusFeedback.Visible = mManager.EvaluateExpression(this.focusFeedbackParameter.Show, this.focusFeedbackParameter);
                this.checkBoxFocusFeedback.Enabled = mManager.EvaluateExpression(this.focusFeedbackParameter.State, this.focusFeedbackParameter);
            }

            if (this.transferImageParameter != null)
            {
                this.checkBoxTransferImage.Visible = mManager.EvaluateExpression(this.transferImageParameter.Show, this.transferImageParameter);
                this.checkBoxTransferImage.Enabled = mManager.EvaluateExpression(this.transferImageParameter.State, this.transferImageParameter);
            }

            if (this.transferAllBurstImagesParameter != null)
            {
                this.checkBoxTransferAllImages.Visible = mManager.EvaluateExpression(this.transferAllBurstImagesParameter.Show, this.transferAllBurstImagesParameter);
                this.checkBoxTransferAllImages.Enabled = mManager.EvaluateExpression(this.transferAllBurstImagesParameter.State, this.transferAllBurstImagesParameter);
            }

            if (this.setup1EnabledParameter != null)
            {
                this.buttonXP1.Visible = dm70x0 && mManager.EvaluateExpression(this.setup1EnabledParameter.Show, this.setup1EnabledParameter);
                this.buttonXP1.Enabled = dm70x0 && mManager.EvaluateExpression(this.setup1EnabledParameter.State, this.setup1EnabledParameter);
            }

            if (this.setup2EnabledParameter != null)
            {
                this.buttonXP2.Visible = dm70x0 && mManager.EvaluateExpression(this.setup2EnabledParameter.Show, this.setup2EnabledParameter);
                this.buttonXP2.Enabled = dm70x0 && mManager.EvaluateExpression(this.setup2EnabledParameter.State, this.setup2EnabledParameter);
            }

            if (this.setup3EnabledParameter != null)
            {
                this.buttonXP3.Visible = dm70x0 && mManager.EvaluateExpression(this.setup3EnabledParameter.Show, this.setup3EnabledParameter);
                this.buttonXP3.Enabled = dm70x0 && mManager.EvaluateExpression(this.setup3EnabledParameter.State, this.setup3EnabledParameter);
            }

            if (this.setup4EnabledParameter != null)
            {
                this.buttonXP4.Visible = dm70x0 && mManager.EvaluateExpression(this.setup4EnabledParameter.Show, this.setup4EnabledParameter);
                this.buttonXP4.Enabled = dm70x0 && mManager.EvaluateExpression(this.setup4EnabledParameter.State, this.setup4EnabledParameter);
            }
        }

        /// <summary>
        /// True detaches readResultHistory_CodeReadArrived so new reads no longer update the labels
        /// or viewer; false attaches it. Init attaches it once, so it is active until the first
        /// call with true, and each call with false adds one more attachment.
        /// </summary>
        public void SetProcessMonitorState(bool on)
        {
            if (!on && this.mManager != null)
            {
                this.readResultHistory.CodeReadArrived += new CodeHandler(this.readResultHistory_CodeReadArrived);
            }
            else if (on && this.mManager != null)
            {
                this.readResultHistory.CodeReadArrived -= new CodeHandler(this.readResultHistory_CodeReadArrived);
            }
        }

        /// <summary>
        /// Records the cursor in screen coordinates as the center for a zoom chosen from this menu.
        /// </summary>
        private void contextMenuStripPB_Opening(object sender, CancelEventArgs e)
        {
            lastMousePos.X = Cursor.Position.X;
            lastMousePos.Y = Cursor.Position.Y;
        }

        /// <summary>
        /// When the base helper reports the box as handled for its parameter, the history grid is
        /// disabled while live display is checked.
        /// </summary>
        private void checkBoxLiveDisplay_CheckedChanged(object sender, EventArgs e)
        {
            if (PaneBase.HandleCheckboxBoundToParam(this.checkBoxLiveDisplay, this.liveDisplayEnabledParameter))
            {
                readResultHistory.Enabled = !checkBoxLiveDisplay.Checked;
            }
        }

        /// <summary>
        /// Mirrors the device value into the box; if this changes the box, its CheckedChanged
        /// writes the same value back.
        /// </summary>
        private void transferImageParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxTransferImage.Checked = transferImageParameter.Value;
        }

        /// <summary>
        /// Mirrors the device value into the transfer all box.
        /// </summary>
        private void transferAllBurstImagesParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            checkBoxTransferAllImages.Checked = transferAllBurstImagesParameter.Value;
        }

        /// <summary>
        /// Entering presentation mode saves the transfer image value and turns transfer off;
        /// leaving restores the saved value unless the user clicked the transfer box meanwhile.
        /// Example: transfer on, mode on turns transfer off; with no click, mode off turns it back
        /// on. Nothing happens without the transfer parameter.
        /// </summary>
        private void presentationModeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (transferImageParameter == null)
            {
                // nothing to do without the transfer image parameter
                return;
            }

            if (lastPresentationModeState == presentationModeParameter.Value)
            {
                return;
            }
            lastPresentationModeState = presentationModeParameter.Value;

            if (presentationModeParameter.Value)
            {
                formerTransferStatus = transferImageParameter.Value;
                transferImageParameter.Value = false;
                presModeOverridden = false;
            }
            else
            {
                if (presModeOverridden)
                {
                    // keep the setting if the checkbox was changed manually
                    // in the presentation mode
                    return;
                }
                transferImageParameter.Value = formerTransferStatus;
            }
        }
        /// <summary>
        /// Click is raised by user clicks, not by setting Checked in code, so this marks a manual
        /// choice that presentationModeParameter_ValueChanged then keeps.
        /// </summary>
        private void checkBoxTransferImage_Click(object sender, EventArgs e)
        {
            presModeOverridden = true;
        }

        /// <summary>
        /// Writes the box straight to the device; Init hides the box when the parameter is missing.
        /// </summary>
        private void checkBoxFocusFeedback_CheckedChanged(object sender, EventArgs e)
        {
            this.focusFeedbackParameter.Value = this.checkBoxFocusFeedback.Checked;
        }

        #region ISnapshotViewer Members

        /// <summary>
        /// Saving requires an actual image in the viewer.
        /// </summary>
        public bool ImageSaveEnabled
        {
            get { return this.viewer.Image != null; }
        }

        /// <summary>
        /// Collects the burst and full-resolution state of the history selection and lets
        /// SnapshotViewerUtils choose or fetch the snapshot, starting from latestSnapshot and
        /// reporting progress through the status bar handler.
        /// </summary>
        public Snapshot GetSnapshot(bool fullResolution, bool isDragDrop, out bool fullResolutionFound)
        {
            bool isCurrentSelectionBurst = readResultHistory.IsCurrentSelectionBurst(false);

            bool isPossibleToSaveFullResSelectedImage = readResultHistory.IsPossibleToSaveFullResSelectedImage();

            Snapshot result = SnapshotViewerUtils.GetSnapshot(
                this,
                mManager,
                fullResolution,
                isDragDrop,
                isCurrentSelectionBurst,
                isPossibleToSaveFullResSelectedImage,
                latestSnapshot,
                new ProgressReportHandler(this.snapshotWorker_ProgressChanged),
                out fullResolutionFound
            );

            return result;
        }

        public bool ImageSizeModeSettingSupported
        {
            get { return true; }
        }

        public bool ZoomOutEnabled
        {
            get { return this.zoomOutToolStripMenuItem.Enabled; }
        }

        public bool ZoomInEnabled
        {
            get { return this.zoomInToolStripMenuItem.Enabled; }
        }

        /// <summary>
        /// Doubles the factor while it is below 5, so from fit it runs 1, 2, 4, 8; at 8, being
        /// above 7, zoom in is disabled. Zoom out is enabled again. Does nothing without an image.
        /// </summary>
        public void ZoomIn(Point centerPos)
        {
            if (this.viewer.Image == null)
            {
                return;
            }

            if (this.zoomFac < 5.0f)
            {
                this.zoomFac *= 2.0f;
            }

            if (this.zoomFac > 7.0f)
            {
                zoomInToolStripMenuItem.Enabled = false;
            }

            if (!zoomOutToolStripMenuItem.Enabled)
            {
                zoomOutToolStripMenuItem.Enabled = true;
            }

            this.viewer.Zoom(centerPos, this.zoomFac);
            OnZoomFacChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Halves the factor while it is above 0.2, so from fit it runs 1, 0.5, 0.25, 0.125; below
        /// 0.15 zoom out is disabled and zoom in enabled again. From 8 one step gives 4. Does
        /// nothing without an image.
        /// </summary>
        public void ZoomOut(Point centerPos)
        {
            if (this.viewer.Image == null)
            {
                return;
            }

            if (this.zoomFac > 0.2f)
            {
                this.zoomFac /= 2.0f;
            }

            if (this.zoomFac < 0.15f)
            {
                zoomOutToolStripMenuItem.Enabled = false;
            }

            if (!zoomInToolStripMenuItem.Enabled)
            {
                zoomInToolStripMenuItem.Enabled = true;
            }

            this.viewer.Zoom(centerPos, this.zoomFac);
            OnZoomFacChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Returns to factor 1 with both directions enabled; unlike the zoom steps it runs even
        /// without an image.
        /// </summary>
        public void FitImage(Point centerPos)
        {
            this.zoomFac = 1.0f;

            if (!zoomInToolStripMenuItem.Enabled)
            {
                zoomInToolStripMenuItem.Enabled = true;
            }

            if (!zoomOutToolStripMenuItem.Enabled)
            {
                zoomOutToolStripMenuItem.Enabled = true;
            }

            this.viewer.Zoom(centerPos, this.zoomFac);
            OnZoomFacChanged(EventArgs.Empty);
        }

        public SizeMode ImageSizeMode
        {
            get
            {
                return this.viewer.ImageSizeMode;
            }
            set
            {
                this.viewer.ImageSizeMode = value;
            }
        }

        /// <summary>
        /// Raised at the end of each DisplaySnapshot call made while the pane is visible.
        /// </summary>
        public event EventHandler ImageDisplayed;
        private void OnImageDisplayed(EventArgs e)
        {
            if (ImageDisplayed != null)
            {
                ImageDisplayed(this, e);
            }
        }
        #endregion

        /// <summary>
        /// Holds the User32 GetAsyncKeyState import used by the setup button handlers.
        /// </summary>
        private static class NativeMethods
        {
            [System.Runtime.InteropServices.DllImport("User32.dll")]
            private static extern Int16 GetAsyncKeyState(int vKey);

            /// <summary>
            /// The sign bit of the 16-bit result is set while the key is down.
            /// </summary>
            public static Int16 GetAsyncKeyStateThroughWinApi(int vKey)
            {
                return GetAsyncKeyState(vKey);
            }
        }
    }
}
