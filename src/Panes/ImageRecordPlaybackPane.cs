/*
 * Shows recorded images in a zoomable viewer, with a film strip, VCR-style step and play buttons,
 * and four settings tabs for buffer, record, playback and FTP image. A background thread steps
 * through the strip while playback runs. The playback settings control raises start, pause, stop
 * and image events. The handlers here open or close a ManualResetEvent that the thread waits on,
 * and they keep the film strip, viewer and button states in step. Assigning Manager runs Init,
 * which wires the settings controls and starts the thread; clearing it runs UnInit, which unhooks
 * them and wakes the thread so it can exit. The filmStrip1 lock and lastDisplayTime are shared
 * between the UI thread and the playback thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// A pane that drives image recording and playback through its settings tabs and plays back
    /// image files through the film strip and viewer.
    /// </summary>
    public class ImageRecordPlaybackPane : PaneBase
    {
        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabPage tabPageBuffer;
        private System.Windows.Forms.TabPage tabPageRecord;
        private System.Windows.Forms.TabPage tabPagePlayback;
        private System.Windows.Forms.TabPage tabPageFTPImage;
        private CustomTabControl tabControlImageRecordPlayback;
        private System.Windows.Forms.Panel panelBack;
        private Viewer viewer;
        private System.Windows.Forms.Panel panelControls;
        private System.Windows.Forms.Panel panelViewer;
        internal System.Windows.Forms.ImageList imageListButtons;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Button buttonPlay;
        private System.Windows.Forms.Button buttonEnd;
        private System.Windows.Forms.Button buttonForward;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Button buttonBegin;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonPause;
        private FilmStrip filmStrip1;
        private System.Windows.Forms.Panel panelVCR;
        private BufferSettings bufferSettings;
        private RecordSettings recordSettings;
        private PlaybackSettings playbackSettings;
        private FTPImageSettings ftpImageSettings;

        /// <summary>
        /// Disposes the designer container, which owns the button image list, before the base
        /// control is disposed.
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
        /// Builds the layout: the viewer on top, and under it a scrolling panel holding the film
        /// strip, the VCR button panel and the tab control, with one settings control docked at the
        /// top of each tab page. Begin, Back, Forward and End start disabled until SetVCRState
        /// runs. Each button's Click and the film strip's selection change are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageRecordPlaybackPane));
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelViewer = new System.Windows.Forms.Panel();
            this.viewer = new Viewer();
            this.panelControls = new System.Windows.Forms.Panel();
            this.filmStrip1 = new FilmStrip();
            this.panelVCR = new System.Windows.Forms.Panel();
            this.buttonStop = new System.Windows.Forms.Button();
            this.imageListButtons = new System.Windows.Forms.ImageList(this.components);
            this.buttonPause = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonPlay = new System.Windows.Forms.Button();
            this.buttonBegin = new System.Windows.Forms.Button();
            this.buttonEnd = new System.Windows.Forms.Button();
            this.buttonForward = new System.Windows.Forms.Button();
            this.tabControlImageRecordPlayback = new CustomTabControl();
            this.tabPageBuffer = new System.Windows.Forms.TabPage();
            this.bufferSettings = new BufferSettings();
            this.tabPageRecord = new System.Windows.Forms.TabPage();
            this.recordSettings = new RecordSettings();
            this.tabPagePlayback = new System.Windows.Forms.TabPage();
            this.playbackSettings = new PlaybackSettings();
            this.tabPageFTPImage = new System.Windows.Forms.TabPage();
            this.ftpImageSettings = new FTPImageSettings();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.panelBack.SuspendLayout();
            this.panelViewer.SuspendLayout();
            this.panelControls.SuspendLayout();
            this.panelVCR.SuspendLayout();
            this.tabControlImageRecordPlayback.SuspendLayout();
            this.tabPageBuffer.SuspendLayout();
            this.tabPageRecord.SuspendLayout();
            this.tabPagePlayback.SuspendLayout();
            this.tabPageFTPImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelViewer);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(505, 590);
            this.panelBack.TabIndex = 2;
            // 
            // panelViewer
            // 
            this.panelViewer.Controls.Add(this.viewer);
            this.panelViewer.Controls.Add(this.panelControls);
            this.panelViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelViewer.Location = new System.Drawing.Point(0, 0);
            this.panelViewer.Name = "panelViewer";
            this.panelViewer.Size = new System.Drawing.Size(505, 590);
            this.panelViewer.TabIndex = 2;
            // 
            // viewer
            // 
            this.viewer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.viewer.BackColor = System.Drawing.Color.Black;
            this.viewer.EnableOverlayButton = false;
            this.viewer.ImageSizeMode = SizeMode.Zoom;
            this.viewer.Location = new System.Drawing.Point(0, 0);
            this.viewer.Manager = null;
            this.viewer.Name = "viewer";
            this.viewer.Size = new System.Drawing.Size(505, 228);
            this.viewer.Snapshot = null;
            this.viewer.SvgOverlay = null;
            this.viewer.TabIndex = 0;
            this.viewer.TabStop = false;
            // 
            // panelControls
            // 
            this.panelControls.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControls.AutoScroll = true;
            this.panelControls.Controls.Add(this.filmStrip1);
            this.panelControls.Controls.Add(this.panelVCR);
            this.panelControls.Controls.Add(this.tabControlImageRecordPlayback);
            this.panelControls.Location = new System.Drawing.Point(0, 234);
            this.panelControls.Name = "panelControls";
            this.panelControls.Size = new System.Drawing.Size(505, 356);
            this.panelControls.TabIndex = 3;
            // 
            // filmStrip1
            // 
            this.filmStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.filmStrip1.Location = new System.Drawing.Point(15, 8);
            this.filmStrip1.Name = "filmStrip1";
            this.filmStrip1.Size = new System.Drawing.Size(350, 67);
            this.filmStrip1.TabIndex = 52;
            this.filmStrip1.Text = "filmStrip1";
            this.filmStrip1.SelectedImageIndexChanged += new FilmStrip.SelectedImageIndexChangedHandler(this.filmStrip1_SelectedImageIndexChanged);
            // 
            // panelVCR
            // 
            this.panelVCR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelVCR.Controls.Add(this.buttonStop);
            this.panelVCR.Controls.Add(this.buttonPause);
            this.panelVCR.Controls.Add(this.buttonBack);
            this.panelVCR.Controls.Add(this.buttonPlay);
            this.panelVCR.Controls.Add(this.buttonBegin);
            this.panelVCR.Controls.Add(this.buttonEnd);
            this.panelVCR.Controls.Add(this.buttonForward);
            this.panelVCR.Location = new System.Drawing.Point(368, 8);
            this.panelVCR.Name = "panelVCR";
            this.panelVCR.Size = new System.Drawing.Size(121, 59);
            this.panelVCR.TabIndex = 51;
            // 
            // buttonStop
            // 
            this.buttonStop.ImageList = this.imageListButtons;
            this.buttonStop.Location = new System.Drawing.Point(31, 31);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(28, 28);
            this.buttonStop.TabIndex = 50;
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // imageListButtons
            // 
            this.imageListButtons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListButtons.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListButtons.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // buttonPause
            // 
            this.buttonPause.ImageList = this.imageListButtons;
            this.buttonPause.Location = new System.Drawing.Point(62, 31);
            this.buttonPause.Name = "buttonPause";
            this.buttonPause.Size = new System.Drawing.Size(28, 28);
            this.buttonPause.TabIndex = 51;
            this.buttonPause.UseVisualStyleBackColor = true;
            this.buttonPause.Click += new System.EventHandler(this.buttonPause_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.Enabled = false;
            this.buttonBack.ImageList = this.imageListButtons;
            this.buttonBack.Location = new System.Drawing.Point(31, 0);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(28, 28);
            this.buttonBack.TabIndex = 47;
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonPlay
            // 
            this.buttonPlay.ImageList = this.imageListButtons;
            this.buttonPlay.Location = new System.Drawing.Point(93, 31);
            this.buttonPlay.Name = "buttonPlay";
            this.buttonPlay.Size = new System.Drawing.Size(28, 28);
            this.buttonPlay.TabIndex = 52;
            this.buttonPlay.UseVisualStyleBackColor = true;
            this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
            // 
            // buttonBegin
            // 
            this.buttonBegin.Enabled = false;
            this.buttonBegin.ImageList = this.imageListButtons;
            this.buttonBegin.Location = new System.Drawing.Point(0, 0);
            this.buttonBegin.Name = "buttonBegin";
            this.buttonBegin.Size = new System.Drawing.Size(28, 28);
            this.buttonBegin.TabIndex = 46;
            this.buttonBegin.UseVisualStyleBackColor = true;
            this.buttonBegin.Click += new System.EventHandler(this.buttonBegin_Click);
            // 
            // buttonEnd
            // 
            this.buttonEnd.Enabled = false;
            this.buttonEnd.ImageList = this.imageListButtons;
            this.buttonEnd.Location = new System.Drawing.Point(93, 0);
            this.buttonEnd.Name = "buttonEnd";
            this.buttonEnd.Size = new System.Drawing.Size(28, 28);
            this.buttonEnd.TabIndex = 49;
            this.buttonEnd.UseVisualStyleBackColor = true;
            this.buttonEnd.Click += new System.EventHandler(this.buttonEnd_Click);
            // 
            // buttonForward
            // 
            this.buttonForward.Enabled = false;
            this.buttonForward.ImageList = this.imageListButtons;
            this.buttonForward.Location = new System.Drawing.Point(62, 0);
            this.buttonForward.Name = "buttonForward";
            this.buttonForward.Size = new System.Drawing.Size(28, 28);
            this.buttonForward.TabIndex = 48;
            this.buttonForward.UseVisualStyleBackColor = true;
            this.buttonForward.Click += new System.EventHandler(this.buttonForward_Click);
            // 
            // tabControlImageRecordPlayback
            // 
            this.tabControlImageRecordPlayback.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.tabControlImageRecordPlayback.Controls.Add(this.tabPageBuffer);
            this.tabControlImageRecordPlayback.Controls.Add(this.tabPageRecord);
            this.tabControlImageRecordPlayback.Controls.Add(this.tabPagePlayback);
            this.tabControlImageRecordPlayback.Controls.Add(this.tabPageFTPImage);
            this.tabControlImageRecordPlayback.Location = new System.Drawing.Point(8, 81);
            this.tabControlImageRecordPlayback.Name = "tabControlImageRecordPlayback";
            this.tabControlImageRecordPlayback.SelectedIndex = 0;
            this.tabControlImageRecordPlayback.Size = new System.Drawing.Size(489, 272);
            this.tabControlImageRecordPlayback.TabHeadingVisible = true;
            this.tabControlImageRecordPlayback.TabIndex = 44;
            this.tabControlImageRecordPlayback.SelectedIndexChanged += new System.EventHandler(this.tabControlImageRecordPlayback_SelectedIndexChanged);
            // 
            // tabPageBuffer
            // 
            this.tabPageBuffer.AutoScroll = true;
            this.tabPageBuffer.Controls.Add(this.bufferSettings);
            this.tabPageBuffer.Location = new System.Drawing.Point(4, 22);
            this.tabPageBuffer.Name = "tabPageBuffer";
            this.tabPageBuffer.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBuffer.Size = new System.Drawing.Size(481, 246);
            this.tabPageBuffer.TabIndex = 0;
            // 
            // bufferSettings
            // 
            this.bufferSettings.AutoSize = true;
            this.bufferSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bufferSettings.BackColor = System.Drawing.SystemColors.Control;
            this.bufferSettings.BufferedImageCount = 0;
            this.bufferSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.bufferSettings.Location = new System.Drawing.Point(3, 3);
            this.bufferSettings.Name = "bufferSettings";
            this.bufferSettings.Size = new System.Drawing.Size(458, 441);
            this.bufferSettings.TabIndex = 0;
            // 
            // tabPageRecord
            // 
            this.tabPageRecord.AutoScroll = true;
            this.tabPageRecord.Controls.Add(this.recordSettings);
            this.tabPageRecord.Location = new System.Drawing.Point(4, 22);
            this.tabPageRecord.Name = "tabPageRecord";
            this.tabPageRecord.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRecord.Size = new System.Drawing.Size(481, 246);
            this.tabPageRecord.TabIndex = 1;
            // 
            // recordSettings
            // 
            this.recordSettings.BufferedImageCount = 0;
            this.recordSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.recordSettings.Location = new System.Drawing.Point(3, 3);
            this.recordSettings.MRU = ((System.Collections.Generic.List<string>)(resources.GetObject("recordSettings.MRU")));
            this.recordSettings.Name = "recordSettings";
            this.recordSettings.Size = new System.Drawing.Size(475, 240);
            this.recordSettings.TabIndex = 0;
            // 
            // tabPagePlayback
            // 
            this.tabPagePlayback.AutoScroll = true;
            this.tabPagePlayback.Controls.Add(this.playbackSettings);
            this.tabPagePlayback.Location = new System.Drawing.Point(4, 22);
            this.tabPagePlayback.Name = "tabPagePlayback";
            this.tabPagePlayback.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePlayback.Size = new System.Drawing.Size(481, 246);
            this.tabPagePlayback.TabIndex = 2;
            // 
            // playbackSettings
            // 
            this.playbackSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.playbackSettings.IsPaused = false;
            this.playbackSettings.Location = new System.Drawing.Point(3, 3);
            this.playbackSettings.MRU = ((System.Collections.Generic.List<string>)(resources.GetObject("playbackSettings.MRU")));
            this.playbackSettings.Name = "playbackSettings";
            this.playbackSettings.PlaybackContinuous = false;
            this.playbackSettings.PlaybackDelay = 0D;
            this.playbackSettings.PlaybackRunning = false;
            this.playbackSettings.Size = new System.Drawing.Size(475, 240);
            this.playbackSettings.TabIndex = 0;
            // 
            // tabPageFTPImage
            // 
            this.tabPageFTPImage.AutoScroll = true;
            this.tabPageFTPImage.Controls.Add(this.ftpImageSettings);
            this.tabPageFTPImage.Location = new System.Drawing.Point(4, 22);
            this.tabPageFTPImage.Name = "tabPageFTPImage";
            this.tabPageFTPImage.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFTPImage.Size = new System.Drawing.Size(481, 246);
            this.tabPageFTPImage.TabIndex = 3;
            // 
            // ftpImageSettings
            // 
            this.ftpImageSettings.AutoScrollMargin = new System.Drawing.Size(0, 8);
            this.ftpImageSettings.AutoSize = true;
            this.ftpImageSettings.BufferedImageCount = 0;
            this.ftpImageSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.ftpImageSettings.Location = new System.Drawing.Point(3, 3);
            this.ftpImageSettings.Name = "ftpImageSettings";
            this.ftpImageSettings.Size = new System.Drawing.Size(458, 358);
            this.ftpImageSettings.TabIndex = 0;
            // 
            // ImageRecordPlaybackPane
            // 
            this.Controls.Add(this.panelBack);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "ImageRecordPlaybackPane";
            this.Size = new System.Drawing.Size(505, 622);
            this.VisibleChanged += new System.EventHandler(this.ImageRecordPlaybackPane_VisibleChanged);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.panelViewer.ResumeLayout(false);
            this.panelControls.ResumeLayout(false);
            this.panelVCR.ResumeLayout(false);
            this.tabControlImageRecordPlayback.ResumeLayout(false);
            this.tabPageBuffer.ResumeLayout(false);
            this.tabPageBuffer.PerformLayout();
            this.tabPageRecord.ResumeLayout(false);
            this.tabPagePlayback.ResumeLayout(false);
            this.tabPageFTPImage.ResumeLayout(false);
            this.tabPageFTPImage.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Subfolder under the per-user application data folder where the form state file is
        /// written.
        /// </summary>
        private string mApplicationDataFolder = "Cognex\\DataMan\\Setup Tool v5.4.3";
        private static string formStateFileName = "irpFormState";

        /// <summary>
        /// XML-serialized snapshot of the user's MRU lists and playback options, saved by
        /// SaveFormState and restored by LoadStoredFormState.
        /// </summary>
        [Serializable]
        public class ImageRecordPlaybackFormState
        {
            public int version;
            public List<string> mruRecord;
            public List<string> mruPlayback;
            public bool playbackContinuous;
            /// <summary>
            /// Default delay in seconds between playback images, used when no stored state exists
            /// or the stored state cannot be read.
            /// </summary>
            public double playbackDelay = 0.5;
        }

        private ManagerBase mManager;
        /// <summary>
        /// Height of panelControls captured in the constructor, right after the designer layout.
        /// </summary>
        private int panelControlsOriginalHeight;
        /// <summary>
        /// Playback worker. A new one is created on every Init, and it loops only while mManager is
        /// non-null.
        /// </summary>
        private Thread hPlaybackThread;
        /// <summary>
        /// Gate for the playback thread: set while playback should advance, reset on pause or stop,
        /// and set once more in UnInit to wake the thread so it sees the null manager.
        /// </summary>
        private ManualResetEvent playbackRunning;
        private ImageQualityDialog dialogImageQuality;
        /// <summary>
        /// Dialogs passed to InitDialogs, both from Init and again on every language change.
        /// </summary>
        private PaneDialogBase[] mPaneDialogs;
        /// <summary>
        /// Full path of the form state file; filePathWoName is its folder, which SaveFormState
        /// creates if it is missing.
        /// </summary>
        private string filePath;
        private string filePathWoName;

        private PaneChangedHandler paneChanged;                                 //This is defined for the event handler

        /// <summary>
        /// Custom accessors guard the backing delegate with a lock so that add and remove from
        /// different threads do not lose handlers.
        /// </summary>
        public event PaneChangedHandler PaneChanged
        {
            add
            {
                lock (this)
                {
                    paneChanged += value;
                }
            }
            remove
            {
                lock (this)
                {
                    paneChanged -= value;
                }
            }
        }

        /// <summary>
        /// Builds the controls, localizes the title, loads the button icons into a single image
        /// list that the record and playback tabs share, and registers the image quality dialog. It
        /// then restores the saved form state. That restore must come last because it writes into
        /// the playback and record settings controls.
        /// </summary>
        public ImageRecordPlaybackPane(IMainGuiManager mainGuiManager)
            : base(mainGuiManager)
        {
            InitializeComponent();
            this.Text = base.TitleText = Resources.UIResources.GetString("ImageRecordPlaybackPaneName");
            this.Name = Resources.UIResources.GetString("ImageRecordPlaybackPaneNameEnglish");

            panelControlsOriginalHeight = panelControls.Height;

            tabControlImageRecordPlayback.SizeMode = TabSizeMode.FillToRight;
            tabControlImageRecordPlayback.ShowToolTips = true;

            ImageListUtils.InitializeImageListFromResourceBitmap(imageListButtons, "Cognex.GalnoRia.DataMan.UI.Images.Icons.dialogs.Recorder_16x16_high.png");
            playbackSettings.PlaybackImageList = imageListButtons;
            recordSettings.RecordImageList = imageListButtons;
            // Each VCR button picks its icon by index from the shared image list.
            buttonPlay.ImageIndex = 1;
            buttonStop.ImageIndex = 15;
            buttonPause.ImageIndex = 5;
            buttonBegin.ImageIndex = 7;
            buttonBack.ImageIndex = 9;
            buttonForward.ImageIndex = 11;
            buttonEnd.ImageIndex = 13;

            Dialogs = new Dictionary<string, PaneDialogBase>();
            DialogNamesOrdered = new List<string>();

            // The dialog's Text is both its key in Dialogs and its entry in DialogNamesOrdered.
            dialogImageQuality = new ImageQualityDialog("/Image lift");
            Dialogs.Add(dialogImageQuality.Text, dialogImageQuality);
            DialogNamesOrdered.Add(dialogImageQuality.Text);
            mPaneDialogs = new PaneDialogBase[] { dialogImageQuality };

            filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + mApplicationDataFolder, formStateFileName);
            filePathWoName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + mApplicationDataFolder;

            LoadStoredFormState();
        }
        /// <summary>
        /// Starts two minutes in the past, so the first playback step waits no delay unless the
        /// configured delay is longer than that.
        /// </summary>
        private DateTime lastDisplayTime = DateTime.Now.AddMinutes(-2);

        /// <summary>
        /// Reapplies localized strings to every settings control and then copies each control's
        /// Text onto its tab page, so the tab captions follow the language change. Dialogs are
        /// re-initialized in the mode that InitDialogs takes as true.
        /// </summary>
        public override void SetLanguage()
        {
            this.Text = base.TitleText = Resources.UIResources.GetString("ImageRecordPlaybackPaneName");
            bufferSettings.SetLanguage();
            recordSettings.SetLanguage();
            playbackSettings.SetLanguage();
            ftpImageSettings.SetLanguage();
            this.tabPageBuffer.Text = bufferSettings.Text;
            this.tabPageRecord.Text = recordSettings.Text;
            this.tabPagePlayback.Text = playbackSettings.Text;
            this.tabPageFTPImage.Text = ftpImageSettings.Text;
            InitDialogs(mPaneDialogs, mManager, true);
            viewer.SetLanguage();
        }

        /// <summary>
        /// The getter copies the MRU lists and playback options out of the settings controls into a
        /// new state object, leaving version at 0. The setter pushes the same four values back into
        /// the controls.
        /// </summary>
        private ImageRecordPlaybackFormState FormState
        {
            get
            {
                ImageRecordPlaybackFormState frmState = new ImageRecordPlaybackFormState();

                frmState.mruPlayback = playbackSettings.MRU;
                frmState.mruRecord = recordSettings.MRU;
                frmState.playbackDelay = playbackSettings.PlaybackDelay;
                frmState.playbackContinuous = playbackSettings.PlaybackContinuous;

                return frmState;
            }

            set
            {
                ImageRecordPlaybackFormState frmState = value;

                playbackSettings.MRU = frmState.mruPlayback;
                recordSettings.MRU = frmState.mruRecord;
                playbackSettings.PlaybackDelay = frmState.playbackDelay;
                playbackSettings.PlaybackContinuous = frmState.playbackContinuous;
            }
        }

        /// <summary>
        /// Writes the current FormState as XML. FileMode.Create replaces any existing file, and any
        /// failure is only logged.
        /// </summary>
        public override void SaveFormState()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(ImageRecordPlaybackFormState));
            FileStream stream = null;

            try
            {
                // Create the folder for saving if it does not exist
                if (!Directory.Exists(filePathWoName))
                {
                    // CreateDirectory builds every missing folder in the path, so a fresh profile
                    // works on the first save.
                    Directory.CreateDirectory(filePathWoName);
                }
                stream = new FileStream(filePath, FileMode.Create);
                serializer.Serialize(stream, FormState);
            }
            catch (System.Runtime.Serialization.SerializationException ex)
            {
                DataMan.Utils.Debug.print(this, 2, ex);
            }
            catch (Exception ex)
            {
                DataMan.Utils.Debug.print(this, 2, ex);
            }
            finally
            {
                // The stream is closed in every case, so a failed serialize does not leave the
                // file open.
                if (null != stream)
                {
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// Restores saved MRU lists and playback options into the controls. A missing file, an
        /// unreadable file or a failed open each leave frmState at the defaults (delay 0.5 s, not
        /// continuous, null MRU lists), which are then applied.
        /// </summary>
        public void LoadStoredFormState()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(ImageRecordPlaybackFormState));
            FileStream stream = null;
            ImageRecordPlaybackFormState frmState = new ImageRecordPlaybackFormState();
            try
            {
                // Only try to read from disk if the file exists
                if (File.Exists(filePath))
                {
                    stream = new FileStream(filePath, FileMode.Open);
                }
                else
                {
                    // With no saved file, the defaults are pushed into the controls right away and
                    // the method returns.
                    FormState = frmState;
                    return;
                }

                //Catch any serialization problems and create a new formstate
                try
                {
                    frmState = (ImageRecordPlaybackFormState)serializer.Deserialize(stream);
                }
                catch (Exception)
                {
                    // A corrupt or incompatible file falls back to defaults instead of failing
                    // construction.
                    frmState = new ImageRecordPlaybackFormState();
                }
            }
            catch (Exception ex)
            {
                // Reached when the file cannot be opened; frmState is still the default object, so
                // the defaults are applied after finally.
                DataMan.Utils.Debug.print(this, 2, ex);
            }
            finally
            {
                if (null != stream)
                {
                    stream.Close();
                }
            }
            // Guards against Deserialize returning null.
            if (frmState != null)
            {
                FormState = frmState;
            }
        }



        #region PaneBase overrides
        [Browsable(true)]
        [Category("Layout")]
        [Description("This is the dockstyle that the dialog was designed to have")]
        public override DockStyle RecommendedDockStyle
        {
            get
            {
                return DockStyle.Fill;
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [Description("This is the set of tab pages displayed on this pane")]
        public override TabPage CurrentTabPage
        {
            get { return tabControlImageRecordPlayback.SelectedTab; }
        }
        /// <summary>
        /// Matches against TabPage.Name and not the localized caption. It returns false when no
        /// page has that name, and the selection is left unchanged.
        /// </summary>
        public override bool SetCurrentTabPageByName(string tabPageName)
        {
            foreach (TabPage page in tabControlImageRecordPlayback.TabPages)
            {
                if (page.Name.Equals(tabPageName))
                {
                    tabControlImageRecordPlayback.SelectTab(tabPageName);
                    return true;
                }
            }

            return false;
        }
        #endregion PaneBase overrides

        /// <summary>
        /// Wires the pane to mManager, which must already be set, because the playback thread exits
        /// as soon as mManager is null. Every settings control is initialized and its parameters
        /// are appended to mContentParameters in tab order, before its events are hooked.
        /// </summary>
        public void Init()
        {
            viewer.Manager = mManager;
            ClearTableViewNodes();
            AddTableViewNode(new TableViewHeaderNode(this, 0));

            InitDialogs(mPaneDialogs, mManager, false);

            playbackRunning = new ManualResetEvent(false);
            // The thread blocks on playbackRunning right away, since the event starts unsignalled.
            hPlaybackThread = new Thread(playbackThread);
            // make it a background thread to simplify cleanup
            hPlaybackThread.IsBackground = true;
            hPlaybackThread.Name = "Image Playback";
            hPlaybackThread.Start();

            // Seeds the image slot count into all three settings controls when device statistics
            // are already available.
            if (null != mManager.SetupContainer.StatusContainer && null != mManager.SetupContainer.StatusContainer.Statistics)
            {
                BufferedImageCount = mManager.SetupContainer.StatusContainer.Statistics.ImageSlotCount;
            }

            // Cleared first so that repeated Init calls do not duplicate parameters.
            mContentParameters.Clear();
            bufferSettings.Init(mManager);
            mContentParameters.AddRange(bufferSettings.GetParameters().ToArray());
            bufferSettings.ReadBufferedImageCount += new EventHandler(settings_ReadBufferedImageCount);

            recordSettings.Init(mManager);
            mContentParameters.AddRange(recordSettings.GetParameters().ToArray());
            recordSettings.ReadBufferedImageCount += new EventHandler(settings_ReadBufferedImageCount);
            recordSettings.PlaybackStop += new EventHandler(recordSettings_PlaybackStop);
            recordSettings.TransferNowStart += new EventHandler(recordSettings_TransferNowStart);
            recordSettings.TransferNowStop += new EventHandler(recordSettings_TransferNowStop);

            playbackSettings.Init(mManager);
            mContentParameters.AddRange(playbackSettings.GetParameters().ToArray());
            playbackSettings.PlaybackBegin += new EventHandler(playbackSettings_PlaybackBegin);
            playbackSettings.PlaybackStart += new EventHandler(playbackSettings_PlaybackStart);
            playbackSettings.PlaybackPause += new EventHandler(playbackSettings_PlaybackPause);
            playbackSettings.PlaybackStop += new EventHandler(playbackSettings_PlaybackStop);
            playbackSettings.PlaybackImageClear += new EventHandler(playbackSettings_PlaybackImageClear);
            playbackSettings.PlaybackImageArrived += new PlaybackImageArrivedHandler(playbackSettings_PlaybackImageArrived);
            playbackSettings.PlaybackImageDeleted += new PlaybackImageDeletedHandler(playbackSettings_PlaybackImageDeleted);
            playbackSettings.EnableControls += new PlaybackSettings.EnableEventHandler(playbackSettings_EnableControls);
            playbackSettings.PlaybackFolderChanged += new PlaybackFolderChangedHandler(playbackSettings_PlaybackFolderChanged);

            SetVCRState();

            // The FTP image tab is shown only if the device can configure the FTP layer, is not
            // flagged as supporting FTP images without image lift, and reports Active after Init.
            // For example, a configurable device with Active false ends up hidden.
            bool bFTPImage = true;
            if (mManager.DeviceDetails.IsCommLayerConfigurable(CommunicationLayerType.CommunicationLayerFtp))
            {
                if (true == mManager.DeviceDetails.IsFTPImageSupportedButImageLiftIsNot)
                {
                    bFTPImage = false;
                }
            }
            else
            {
                bFTPImage = false;
            }

            if (bFTPImage == true)
            {
                ftpImageSettings.Init(mManager);
                if (ftpImageSettings.Active == true)
                {
                    mContentParameters.AddRange(ftpImageSettings.GetParameters().ToArray());
                    ftpImageSettings.ReadBufferedImageCount += new EventHandler(settings_ReadBufferedImageCount);
                    tabControlImageRecordPlayback.ShowTabPage(tabPageFTPImage);
                    ftpImageSettings.PaneChanged += new PaneChangedHandler(ftpImageSettings_PaneChanged);
                }
                else
                {
                    bFTPImage = false;
                }
            }

            if (!bFTPImage)
            {
                tabControlImageRecordPlayback.HideTabPage(tabPageFTPImage);
            }

            // Subscribes dependent parameters after all settings controls have added theirs.
            SubscribeDependentParams();
        }

        /// <summary>
        /// A new playback folder changes the strip contents, so the button states are recomputed.
        /// </summary>
        void playbackSettings_PlaybackFolderChanged()
        {
            SetVCRState();
        }

        /// <summary>
        /// Reverses Init. Removing a new delegate instance works because delegate equality compares
        /// target and method.
        /// </summary>
        public void UnInit()
        {
            bufferSettings.UnInit(null, mManager);
            recordSettings.UnInit(null, mManager);
            playbackSettings.UnInit(null, mManager);
            ftpImageSettings.UnInit(null, mManager);

            if (null != playbackSettings)
            {
                bufferSettings.ReadBufferedImageCount -= new EventHandler(settings_ReadBufferedImageCount);

                recordSettings.ReadBufferedImageCount -= new EventHandler(settings_ReadBufferedImageCount);
                recordSettings.PlaybackStop -= new EventHandler(recordSettings_PlaybackStop);
                recordSettings.TransferNowStart -= new EventHandler(recordSettings_TransferNowStart);
                recordSettings.TransferNowStop -= new EventHandler(recordSettings_TransferNowStop);

                playbackSettings.PlaybackBegin -= new EventHandler(playbackSettings_PlaybackBegin);
                playbackSettings.PlaybackStart -= new EventHandler(playbackSettings_PlaybackStart);
                playbackSettings.PlaybackPause -= new EventHandler(playbackSettings_PlaybackPause);
                playbackSettings.PlaybackStop -= new EventHandler(playbackSettings_PlaybackStop);
                playbackSettings.PlaybackImageClear -= new EventHandler(playbackSettings_PlaybackImageClear);
                playbackSettings.PlaybackImageArrived -= new PlaybackImageArrivedHandler(playbackSettings_PlaybackImageArrived);
                playbackSettings.PlaybackImageDeleted -= new PlaybackImageDeletedHandler(playbackSettings_PlaybackImageDeleted);
                playbackSettings.EnableControls -= new PlaybackSettings.EnableEventHandler(playbackSettings_EnableControls);
                playbackSettings.PlaybackFolderChanged -= new PlaybackFolderChangedHandler(playbackSettings_PlaybackFolderChanged);
                ftpImageSettings.ReadBufferedImageCount -= new EventHandler(settings_ReadBufferedImageCount);
                ftpImageSettings.PaneChanged -= new PaneChangedHandler(ftpImageSettings_PaneChanged);
            }

            UnSubscribeDependentParams();
            ClearTableViewNodes();
            // The manager is nulled before the event is set. When the waiting playback thread
            // wakes, its loop condition then fails and the thread ends.
            mManager = null;
            playbackRunning.Set();

            UnInitPaneBase();
        }

        /// <summary>
        /// The getter reads the record tab's count. The setter copies the value into the buffer,
        /// record and FTP image tabs so they show the same slot count.
        /// </summary>
        public int BufferedImageCount
        {
            get
            {
                return recordSettings.BufferedImageCount;
            }
            set
            {
                bufferSettings.BufferedImageCount = value;
                recordSettings.BufferedImageCount = value;
                ftpImageSettings.BufferedImageCount = value;
            }
        }

        /// <summary>
        /// Hiding the pane acts like pressing Pause, so playback does not keep advancing off-screen
        /// and can resume from the same image.
        /// </summary>
        private void ImageRecordPlaybackPane_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible)
            {
                buttonPause_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// A non-null value is stored, and Init runs only when it already has a SetupContainer. A
        /// null value runs UnInit only when a manager was attached.
        /// </summary>
        public override ManagerBase Manager
        {
            get
            {
                return mManager;
            }
            set
            {
                if (null != value)
                {
                    mManager = value;

                    if (null != mManager.SetupContainer)
                    {
                        Init();
                    }
                }
                else if (null != mManager)
                {
                    UnInit();
                    mManager = null;
                }
            }
        }

        #region Serializable Interface Handling

        /// <summary>
        /// Clipboard commands are ignored while the pane is hidden, and otherwise each one is
        /// forwarded to all four settings controls.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Cut()
        {
            if (false == Visible)
            {
                return;
            }

            bufferSettings.Cut();
            recordSettings.Cut();
            playbackSettings.Cut();
            ftpImageSettings.Cut();
        }
        [ReadOnly(true)]
        [Browsable(false)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Copy()
        {
            if (false == Visible)
            {
                return;
            }

            bufferSettings.Copy();
            recordSettings.Copy();
            playbackSettings.Copy();
            ftpImageSettings.Copy();
        }
        [ReadOnly(true)]
        [Browsable(false)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Paste()
        {
            if (false == Visible)
            {
                return;
            }

            // See if a text string is present before attempting to paste it.
            System.Windows.Forms.IDataObject lIData = Clipboard.GetDataObject();
            // Paste is forwarded only when the clipboard holds text.
            if (lIData.GetDataPresent(DataFormats.Text))
            {
                bufferSettings.Paste();
                recordSettings.Paste();
                playbackSettings.Paste();
                ftpImageSettings.Paste();
            }
        }
        #endregion

        #region Private Functions

        /// <summary>
        /// Recomputes the VCR button states under the filmStrip1 lock so the playback thread cannot
        /// change the selection midway. For example, with 5 images and index 4, Forward and End are
        /// disabled. With 0 images and index -1, every navigation button and Play are disabled, and
        /// Pause and Stop follow PlaybackRunning.
        /// </summary>
        private void SetVCRState()
        {
            lock (filmStrip1)
            {
                buttonBegin.Enabled = (filmStrip1.SelectedImageIndex > 0);
                buttonBack.Enabled = (filmStrip1.SelectedImageIndex > 0);
                buttonForward.Enabled = (filmStrip1.SelectedImageIndex < (filmStrip1.ImageCount - 1));
                buttonEnd.Enabled = (filmStrip1.SelectedImageIndex < (filmStrip1.ImageCount - 1));
                buttonPlay.Enabled = (filmStrip1.ImageCount > 0) && (false == playbackSettings.PlaybackRunning);
                buttonPause.Enabled = (true == playbackSettings.PlaybackRunning);
                buttonStop.Enabled = (true == playbackSettings.PlaybackRunning);
            }
        }

        /// <summary>
        /// Refreshes setup status from the device and then pushes the image slot count to the
        /// settings tabs, when statistics exist.
        /// </summary>
        private void settings_ReadBufferedImageCount(object sender, EventArgs e)
        {
            mManager.UpdateSetupStatus();

            if (mManager != null && mManager.SetupContainer != null && null != mManager.SetupContainer.StatusContainer && null != mManager.SetupContainer.StatusContainer.Statistics)
            {
                BufferedImageCount = mManager.SetupContainer.StatusContainer.Statistics.ImageSlotCount;
            }
        }

        /// <summary>
        /// A record action stops playback by clearing the playback control's running flag.
        /// </summary>
        private void recordSettings_PlaybackStop(object sender, EventArgs e)
        {
            if (playbackSettings.PlaybackRunning)
            {
                playbackSettings.PlaybackRunning = false;
            }
        }

        /// <summary>
        /// Folder watching is paused during an immediate transfer and resumed when it stops.
        /// </summary>
        private void recordSettings_TransferNowStart(object sender, EventArgs e)
        {
            playbackSettings.SuspendFileSystemWatcher();
        }

        private void recordSettings_TransferNowStop(object sender, EventArgs e)
        {
            playbackSettings.ResumeFileSystemWatcher();
        }

        /// <summary>
        /// A fresh start rewinds to the first image. A resume after pause keeps the current image,
        /// because IsPaused is checked before it is cleared.
        /// </summary>
        private void playbackSettings_PlaybackBegin(object sender, EventArgs e)
        {
            if (false == playbackSettings.IsPaused)
            {
                filmStrip1.SelectedImageIndex = 0;
            }

            playbackSettings.IsPaused = false;
        }

        /// <summary>
        /// Opening the gate lets the playback thread begin timing and advancing.
        /// </summary>
        private void playbackSettings_PlaybackStart(object sender, EventArgs e)
        {
            playbackRunning.Set();
            SetVCRState();
        }

        /// <summary>
        /// Marks the pause so the next begin resumes in place, and closes the gate so the thread
        /// stops advancing.
        /// </summary>
        private void playbackSettings_PlaybackPause(object sender, EventArgs e)
        {
            playbackSettings.IsPaused = true;
            playbackRunning.Reset();
            SetVCRState();
        }

        private void playbackSettings_PlaybackStop(object sender, EventArgs e)
        {
            playbackRunning.Reset();
            SetVCRState();
        }

        /// <summary>
        /// Empties the strip and viewer and then disables the buttons that need images.
        /// </summary>
        private void playbackSettings_PlaybackImageClear(object sender, EventArgs e)
        {
            filmStrip1.ClearImages();
            viewer.Snapshot = null;
            SetVCRState();
        }

        /// <summary>
        /// The bitmap is disposed as soon as AddImage returns. When nothing was selected, the first
        /// image to arrive is selected, which loads it into the viewer through the selection-change
        /// handler.
        /// </summary>
        private void playbackSettings_PlaybackImageArrived(string fileName)
        {
            using (Bitmap bitmap = (Bitmap)Image.FromFile(fileName))
            {
                filmStrip1.AddImage(fileName, bitmap);
            }

            if (filmStrip1.SelectedImageIndex == -1)
            {
                filmStrip1.SelectedImageIndex = 0;
            }
        }

        /// <summary>
        /// Only when the last image is gone are the viewer cleared and the buttons refreshed.
        /// </summary>
        private void playbackSettings_PlaybackImageDeleted(string fileName)
        {
            filmStrip1.RemoveImage(fileName);

            if (filmStrip1.ImageCount == 0)
            {
                viewer.Snapshot = null;
                SetVCRState();
            }
        }

        /// <summary>
        /// The tabs and VCR buttons are enabled or disabled together.
        /// </summary>
        private void playbackSettings_EnableControls(object sender, PlaybackSettings.EnableEventArgs e)
        {
            tabControlImageRecordPlayback.Enabled = e.Enable;
            panelVCR.Enabled = e.Enable;
        }

        /// <summary>
        /// Loads the selected file's image bytes and its SVG overlay data. The overlay is parsed
        /// only when the data is non-empty, and the viewer's snapshot is built from the bytes and
        /// the parsed overlay, using the device's masking type. On failure the error is logged and
        /// the overlay is cleared, but the previous snapshot stays shown.
        /// </summary>
        private void filmStrip1_SelectedImageIndexChanged(int imageIndex)
        {
            String fileName = filmStrip1.GetImageFileName(imageIndex);
            if (fileName != null)
            {
                try
                {
                    var lImageBytes = File.ReadAllBytes(fileName);
                    var lSvgData = SvgData.LoadSvg(fileName);
                    var lSvgDataObj = string.IsNullOrEmpty(lSvgData) ? null : SvgFileParser.ParseSvgFile(lSvgData, mManager.DeviceResultVersion, mManager.DeviceDetails.GetImageMaskingType());

                    viewer.SvgOverlay = lSvgDataObj;
                    viewer.Snapshot = Snapshot.ConstructWithoutFoV(lImageBytes, lSvgDataObj, mManager.DeviceDetails.GetImageMaskingType());
                    // Restarts the playback delay from this display, so a manual step resets the
                    // timer.
                    lastDisplayTime = DateTime.Now;
                }
                catch (Exception exception)
                {
                    DataMan.Utils.Debug.print(this, 3, String.Format("Error: could not load filmstrip image '{0}': {1}", fileName, exception.Message));
                    viewer.SvgOverlay = null;
                }
            }
            else
            {
                // When the strip returns no file name, only the overlay is cleared.
                viewer.SvgOverlay = null;
            }

            SetVCRState();
        }

        /// <summary>
        /// Waits on playbackRunning, waits out the playback delay and then advances the selection
        /// by one. At the end of the strip it wraps to 0 when playback is continuous and stops
        /// otherwise. Any exception in an iteration is discarded, and the loop tests mManager
        /// again.
        /// </summary>
        private void playbackThread()
        {
            // The Image Transfer pane can be closed and reopened,
            // which results in a new playback thread being started while
            // the old playback thread is still alive and will likely
            // never be terminated because it is waiting for playbackRunning
            // to be set.
            // So this thread has to check and see if the manager is still
            // valid to see if it is the most recently started thread (aka the
            // active thread).
            while (mManager != null)
            {
                try
                {
                    if (playbackRunning.WaitOne() && mManager != null)
                    {
                        double delayLeft = 0;

                        // Sleeps in steps of 10 to 100 ms. The loop ends once the delay has passed
                        // or the gate closes, and a closed gate means no step. Example: delay 0.5
                        // s and 120 ms elapsed give 500 - 120 = 380 ms left, so it sleeps 100 ms.
                        // At 480 ms elapsed it sleeps 20 ms, then 10 ms once delayLeft is
                        // negative.
                        do
                        {
                            // If the playback is notified while the playback image is still displayed by
                            // the display delay then it will be interupted and the next image will be displayed.
                            // This keeps single stepping through the images responsive.
                            TimeSpan ts = (DateTime.Now - lastDisplayTime);
                            double elapsedTime = ts.TotalMilliseconds;
                            double delayTotal = playbackSettings.PlaybackDelay * 1000;
                            delayLeft = delayTotal - elapsedTime;
                            double sleepTime = Math.Min(100, Math.Max(10, delayLeft));
                            Thread.Sleep((int)sleepTime);
                        } while (playbackRunning.WaitOne(0, false) && delayLeft > 0);

                        // If playback is still running, increment image.
                        if (playbackRunning.WaitOne(0, false))
                        {
                            Int32 currentSelection;

                            // The next index is computed under the same lock that the VCR handlers
                            // use, so a button click cannot slip in between reading and testing
                            // the count.
                            lock (filmStrip1)
                            {
                                currentSelection = filmStrip1.SelectedImageIndex + 1;

                                if (currentSelection >= filmStrip1.ImageCount)
                                {
                                    if (false == playbackSettings.PlaybackContinuous)
                                    {
                                        playbackSettings.PlaybackRunning = false;
                                        // Clearing PlaybackRunning ends a non-continuous run at
                                        // the last image, and continue returns to the outer wait
                                        // without changing the selection.
                                        continue;
                                    }

                                    currentSelection = 0;
                                }
                            }

                            // The selection is set on the UI thread, with the lock already
                            // released. Holding it across this blocking Invoke would deadlock with
                            // SetVCRState, which takes the same lock on the UI thread.
                            this.Invoke(new MethodInvoker(() =>
                            {
                                filmStrip1.SelectedImageIndex = currentSelection;
                                lastDisplayTime = DateTime.Now;
                            }));
                        }
                    }
                }
                catch (Exception) { }
            }
        }

        #endregion

        /// <summary>
        /// Parameter value changes cause no action in this pane.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
        }
        /// <summary>
        /// Empties the film strip and viewer, restores the black background, refreshes the buttons
        /// and clears the record and playback settings.
        /// </summary>
        public override void Reset()
        {
            filmStrip1.ClearImages();
            viewer.BackColor = Color.Black;
            viewer.Snapshot = null;
            SetVCRState();
            recordSettings.Clear();
            playbackSettings.Clear();
            base.Update();
        }

        /// <summary>
        /// Tab changes are reported to the manager only while one is attached.
        /// </summary>
        private void tabControlImageRecordPlayback_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mManager != null)
            {
                mManager.OnTabIndexChanged(this, e);
            }
        }
        
        #region VCR Button Handlers
        /// <summary>
        /// Playback starts through the playback control's running flag and not by opening the gate
        /// directly.
        /// </summary>
        private void buttonPlay_Click(object sender, EventArgs e)
        {
            playbackSettings.PlaybackRunning = true;
        }
        /// <summary>
        /// Each navigation handler repeats SetVCRState's bounds test under the strip lock, so a
        /// click that lands while the playback thread moves the selection cannot step out of range.
        /// </summary>
        private void buttonBegin_Click(object sender, EventArgs e)
        {
            lock (filmStrip1)
            {
                if (filmStrip1.ImageCount > 0)
                {
                    filmStrip1.SelectedImageIndex = 0;
                }
            }
        }
        private void buttonBack_Click(object sender, EventArgs e)
        {
            lock (filmStrip1)
            {
                if (filmStrip1.SelectedImageIndex > 0)
                {
                    filmStrip1.SelectedImageIndex = filmStrip1.SelectedImageIndex - 1;
                }
            }
        }
        private void buttonForward_Click(object sender, EventArgs e)
        {
            lock (filmStrip1)
            {
                if (filmStrip1.SelectedImageIndex < (filmStrip1.ImageCount - 1))
                {
                    filmStrip1.SelectedImageIndex = filmStrip1.SelectedImageIndex + 1;
                }
            }
        }
        private void buttonEnd_Click(object sender, EventArgs e)
        {
            lock (filmStrip1)
            {
                if (filmStrip1.ImageCount > 0)
                {
                    filmStrip1.SelectedImageIndex = filmStrip1.ImageCount - 1;
                }
            }
        }
        /// <summary>
        /// Pause and Stop both clear the running flag and differ only in IsPaused: after Pause a
        /// restart resumes in place, and after Stop it rewinds to index 0.
        /// </summary>
        private void buttonPause_Click(object sender, EventArgs e)
        {
            playbackSettings.IsPaused = true;
            playbackSettings.PlaybackRunning = false;
        }
        private void buttonStop_Click(object sender, EventArgs e)
        {
            playbackSettings.IsPaused = false;
            playbackSettings.PlaybackRunning = false;
        }
        #endregion

        #region FTP Image Transfer

        /// <summary>
        /// Re-raises the FTP tab's pane change to this pane's own subscribers, with this pane as
        /// the sender.
        /// </summary>
        private void ftpImageSettings_PaneChanged(object sender, PaneBaseEventArgs e)
        {
            this.OnPaneChanged(e);
        }

        protected void OnPaneChanged(PaneBaseEventArgs e)
        {
            if (paneChanged != null)
            {
                paneChanged((object)this, e);
            }
        }
        #endregion
    }
}
