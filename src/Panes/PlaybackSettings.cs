/*
 * Drives an image-playback settings pane: the user picks a folder by typing it, choosing it from a
 * most-recent list of up to ten entries, browsing for it or dropping it; sets continuous or
 * single-pass mode and a delay; and toggles playback with a button. Loading a folder clears
 * listeners and starts a worker thread that raises an arrival notification for each .jpg and .bmp
 * file. It then marshals back to the UI thread to show the count and point the FileSystemWatcher
 * at the folder. Watcher callbacks filter to image files, enqueue into a locked queue and signal
 * an AutoResetEvent, and a background thread applies them on the UI thread through updateFileList.
 * Init must run before the pane is used, and UnInit ends the background thread.
 */
namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	using System;
	using System.Collections;
    using System.Collections.Generic;    
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
    using System.IO;
	using System.Threading;
	using System.Windows.Forms;

	using Cognex.GalnoRia.DataMan.DataObjects;
	using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
	using Cognex.GalnoRia.DataMan.UIBase;
	using Cognex.GalnoRia.DataMan.UIBase.Controls;
	using Cognex.GalnoRia.DataMan.UI.Resources;
	using Cognex.GalnoRia.DataMan.Utils;
    using System.Security;

	/// <summary>
	///  Summary description for PlaybackSettings
	/// </summary>
	public class PlaybackSettings : PaneTabPageBase
	{
		#region Designer Generated Code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components holds designer-registered components; the base class is disposed whether
			// or not disposing is true.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Instance Members
		// menu instance vars
		private Panel panelBack;
		private Panel panelPlayback;
        private GroupBox groupBoxPlaybackFolder;
        /// <summary>
        /// Holds the most-recent folder list as strings, newest at index 0, capped at ten entries
        /// by insertFolderInPlaybackFolderList; its Text is also the live, possibly half-typed
        /// path.
        /// </summary>
        private ComboBox comboBoxPlaybackFolderList;
		private Label labelImageCount;
        private Button buttonSelectPlaybackFolder;
        /// <summary>
        /// Read-only display of the image count, written by TextChanged, by the directory worker's
        /// completion and by updateFileList.
        /// </summary>
        private TextBox textBoxImageCount;
        private GroupBox groupBoxPlaybackMode;
        private RadioButton radioButtonSinglePass;
        private RadioButton radioButtonContinuous;
        /// <summary>
        /// Init gives it a range of 0.5 to 60 seconds in steps of 0.1 with one decimal; its Value
        /// is mirrored into playbackDelay by several handlers.
        /// </summary>
        private CustomNumericUpDown numericUpDownTimeDelay;
        private System.Windows.Forms.Label labelSeconds;
        private System.Windows.Forms.Label labelTimeDelay;
        private System.Windows.Forms.Button buttonPlaybackNow;
        /// <summary>
        /// Opens at the currently selected list entry; see buttonSelectPlaybackFolder_Click.
        /// </summary>
        private FolderBrowserDialog folderBrowserDialogPlayback;

		#endregion

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.panelBack = new System.Windows.Forms.Panel();
            this.panelPlayback = new System.Windows.Forms.Panel();
            this.numericUpDownTimeDelay = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.labelSeconds = new System.Windows.Forms.Label();
            this.labelTimeDelay = new System.Windows.Forms.Label();
            this.buttonPlaybackNow = new System.Windows.Forms.Button();
            this.groupBoxPlaybackMode = new System.Windows.Forms.GroupBox();
            this.radioButtonSinglePass = new System.Windows.Forms.RadioButton();
            this.radioButtonContinuous = new System.Windows.Forms.RadioButton();
            this.groupBoxPlaybackFolder = new System.Windows.Forms.GroupBox();
            this.buttonSelectPlaybackFolder = new System.Windows.Forms.Button();
            this.textBoxImageCount = new System.Windows.Forms.TextBox();
            this.comboBoxPlaybackFolderList = new System.Windows.Forms.ComboBox();
            this.labelImageCount = new System.Windows.Forms.Label();
            this.folderBrowserDialogPlayback = new System.Windows.Forms.FolderBrowserDialog();
            this.panelBack.SuspendLayout();
            this.panelPlayback.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeDelay)).BeginInit();
            this.groupBoxPlaybackMode.SuspendLayout();
            this.groupBoxPlaybackFolder.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.panelPlayback);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Margin = new System.Windows.Forms.Padding(0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(457, 261);
            this.panelBack.TabIndex = 6;
            // 
            // panelPlayback
            // 
            this.panelPlayback.Controls.Add(this.numericUpDownTimeDelay);
            this.panelPlayback.Controls.Add(this.labelSeconds);
            this.panelPlayback.Controls.Add(this.labelTimeDelay);
            this.panelPlayback.Controls.Add(this.buttonPlaybackNow);
            this.panelPlayback.Controls.Add(this.groupBoxPlaybackMode);
            this.panelPlayback.Controls.Add(this.groupBoxPlaybackFolder);
            this.panelPlayback.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPlayback.Location = new System.Drawing.Point(0, 0);
            this.panelPlayback.Name = "panelPlayback";
            this.panelPlayback.Size = new System.Drawing.Size(457, 261);
            this.panelPlayback.TabIndex = 0;
            // 
            // numericUpDownTimeDelay
            // 
            this.numericUpDownTimeDelay.Location = new System.Drawing.Point(132, 202);
            this.numericUpDownTimeDelay.Name = "numericUpDownTimeDelay";
            this.numericUpDownTimeDelay.Size = new System.Drawing.Size(68, 20);
            this.numericUpDownTimeDelay.TabIndex = 3;
            this.numericUpDownTimeDelay.ValueChanged += new System.EventHandler(this.numericUpDownTimeDelay_ValueChanged);
            this.numericUpDownTimeDelay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownTimeDelay_KeyPress);
            this.numericUpDownTimeDelay.Validating += new System.ComponentModel.CancelEventHandler(this.numericUpDownTimeDelay_Validating);
            this.numericUpDownTimeDelay.Validated += new System.EventHandler(this.numericUpDownTimeDelay_Validated);
            // 
            // labelSeconds
            // 
            this.labelSeconds.AutoSize = true;
            this.labelSeconds.Location = new System.Drawing.Point(207, 205);
            this.labelSeconds.Name = "labelSeconds";
            this.labelSeconds.Size = new System.Drawing.Size(35, 13);
            this.labelSeconds.TabIndex = 4;
            this.labelSeconds.Text = "label2";
            // 
            // labelTimeDelay
            // 
            this.labelTimeDelay.AutoSize = true;
            this.labelTimeDelay.Location = new System.Drawing.Point(30, 205);
            this.labelTimeDelay.Name = "labelTimeDelay";
            this.labelTimeDelay.Size = new System.Drawing.Size(35, 13);
            this.labelTimeDelay.TabIndex = 2;
            this.labelTimeDelay.Text = "label1";
            // 
            // buttonPlaybackNow
            // 
            this.buttonPlaybackNow.Enabled = false;
            this.buttonPlaybackNow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonPlaybackNow.Location = new System.Drawing.Point(304, 200);
            this.buttonPlaybackNow.Name = "buttonPlaybackNow";
            this.buttonPlaybackNow.Size = new System.Drawing.Size(139, 23);
            this.buttonPlaybackNow.TabIndex = 5;
            this.buttonPlaybackNow.Text = "Playback Now";
            this.buttonPlaybackNow.UseVisualStyleBackColor = true;
            this.buttonPlaybackNow.Click += new System.EventHandler(this.buttonPlaybackNow_Click);
            // 
            // groupBoxPlaybackMode
            // 
            this.groupBoxPlaybackMode.Controls.Add(this.radioButtonSinglePass);
            this.groupBoxPlaybackMode.Controls.Add(this.radioButtonContinuous);
            this.groupBoxPlaybackMode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxPlaybackMode.Location = new System.Drawing.Point(0, 101);
            this.groupBoxPlaybackMode.Name = "groupBoxPlaybackMode";
            this.groupBoxPlaybackMode.Size = new System.Drawing.Size(201, 81);
            this.groupBoxPlaybackMode.TabIndex = 1;
            this.groupBoxPlaybackMode.TabStop = false;
            this.groupBoxPlaybackMode.Text = "Playback Mode";
            // 
            // radioButtonSinglePass
            // 
            this.radioButtonSinglePass.AutoSize = true;
            this.radioButtonSinglePass.Location = new System.Drawing.Point(32, 48);
            this.radioButtonSinglePass.Name = "radioButtonSinglePass";
            this.radioButtonSinglePass.Size = new System.Drawing.Size(80, 17);
            this.radioButtonSinglePass.TabIndex = 1;
            this.radioButtonSinglePass.TabStop = true;
            this.radioButtonSinglePass.Text = "Single Pass";
            this.radioButtonSinglePass.UseVisualStyleBackColor = true;
            // 
            // radioButtonContinuous
            // 
            this.radioButtonContinuous.AutoSize = true;
            this.radioButtonContinuous.Location = new System.Drawing.Point(32, 22);
            this.radioButtonContinuous.Name = "radioButtonContinuous";
            this.radioButtonContinuous.Size = new System.Drawing.Size(78, 17);
            this.radioButtonContinuous.TabIndex = 0;
            this.radioButtonContinuous.TabStop = true;
            this.radioButtonContinuous.Text = "Continuous";
            this.radioButtonContinuous.UseVisualStyleBackColor = true;
            // 
            // groupBoxPlaybackFolder
            // 
            this.groupBoxPlaybackFolder.Controls.Add(this.buttonSelectPlaybackFolder);
            this.groupBoxPlaybackFolder.Controls.Add(this.textBoxImageCount);
            this.groupBoxPlaybackFolder.Controls.Add(this.comboBoxPlaybackFolderList);
            this.groupBoxPlaybackFolder.Controls.Add(this.labelImageCount);
            this.groupBoxPlaybackFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxPlaybackFolder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxPlaybackFolder.Location = new System.Drawing.Point(0, 0);
            this.groupBoxPlaybackFolder.Name = "groupBoxPlaybackFolder";
            this.groupBoxPlaybackFolder.Size = new System.Drawing.Size(457, 92);
            this.groupBoxPlaybackFolder.TabIndex = 0;
            this.groupBoxPlaybackFolder.TabStop = false;
            this.groupBoxPlaybackFolder.Text = "Playback Folder";
            // 
            // buttonSelectPlaybackFolder
            // 
            this.buttonSelectPlaybackFolder.Location = new System.Drawing.Point(357, 18);
            this.buttonSelectPlaybackFolder.Name = "buttonSelectPlaybackFolder";
            this.buttonSelectPlaybackFolder.Size = new System.Drawing.Size(86, 23);
            this.buttonSelectPlaybackFolder.TabIndex = 3;
            this.buttonSelectPlaybackFolder.Text = "Select";
            this.buttonSelectPlaybackFolder.UseVisualStyleBackColor = true;
            this.buttonSelectPlaybackFolder.Click += new System.EventHandler(this.buttonSelectPlaybackFolder_Click);
            // 
            // textBoxImageCount
            // 
            this.textBoxImageCount.Location = new System.Drawing.Point(133, 53);
            this.textBoxImageCount.Name = "textBoxImageCount";
            this.textBoxImageCount.ReadOnly = true;
            this.textBoxImageCount.Size = new System.Drawing.Size(70, 20);
            this.textBoxImageCount.TabIndex = 2;
            this.textBoxImageCount.TabStop = false;
            // 
            // comboBoxPlaybackFolderList
            // 
            this.comboBoxPlaybackFolderList.AllowDrop = true;
            this.comboBoxPlaybackFolderList.DropDownHeight = 120;
            this.comboBoxPlaybackFolderList.FormattingEnabled = true;
            this.comboBoxPlaybackFolderList.IntegralHeight = false;
            this.comboBoxPlaybackFolderList.Location = new System.Drawing.Point(17, 19);
            this.comboBoxPlaybackFolderList.Name = "comboBoxPlaybackFolderList";
            this.comboBoxPlaybackFolderList.Size = new System.Drawing.Size(334, 21);
            this.comboBoxPlaybackFolderList.TabIndex = 0;
            this.comboBoxPlaybackFolderList.DropDown += new System.EventHandler(this.comboBoxPlaybackFolderList_DropDown);
            this.comboBoxPlaybackFolderList.SelectionChangeCommitted += new System.EventHandler(this.comboBoxPlaybackFolderList_SelectionChangeCommitted);
            this.comboBoxPlaybackFolderList.TextChanged += new System.EventHandler(this.comboBoxPlaybackFolderList_TextChanged);
            this.comboBoxPlaybackFolderList.DragDrop += new System.Windows.Forms.DragEventHandler(this.comboBoxPlaybackFolderList_DragDrop);
            this.comboBoxPlaybackFolderList.DragEnter += new System.Windows.Forms.DragEventHandler(this.comboBoxPlaybackFolderList_DragEnter);
            this.comboBoxPlaybackFolderList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxPlaybackFolderList_KeyPress);
            this.comboBoxPlaybackFolderList.Validating += new System.ComponentModel.CancelEventHandler(this.comboBoxPlaybackFolderList_Validating);
            // 
            // labelImageCount
            // 
            this.labelImageCount.AutoSize = true;
            this.labelImageCount.Location = new System.Drawing.Point(14, 56);
            this.labelImageCount.Name = "labelImageCount";
            this.labelImageCount.Size = new System.Drawing.Size(35, 13);
            this.labelImageCount.TabIndex = 1;
            this.labelImageCount.Text = "label1";
            // 
            // PlaybackSettings
            // 
            this.Controls.Add(this.panelBack);
            this.Name = "PlaybackSettings";
            this.Size = new System.Drawing.Size(457, 261);
            this.panelBack.ResumeLayout(false);
            this.panelPlayback.ResumeLayout(false);
            this.panelPlayback.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTimeDelay)).EndInit();
            this.groupBoxPlaybackMode.ResumeLayout(false);
            this.groupBoxPlaybackMode.PerformLayout();
            this.groupBoxPlaybackFolder.ResumeLayout(false);
            this.groupBoxPlaybackFolder.PerformLayout();
            this.ResumeLayout(false);

		}

        /// <summary>
        /// Delay in seconds behind PlaybackDelay; 0.5 equals the spinner Minimum set in Init, so
        /// the initial value is in range.
        /// </summary>
        private double playbackDelay = 0.5;

        // Delegate instance variable
        UpdateFileListHandler updateFileListDelegate;

        // Queue object and public event for handling watcher events
        Queue<FileSystemEventArgs> FileSystemWatcherEvents = new Queue<FileSystemEventArgs>();
        /// <summary>
        /// Auto-reset signal from the watcher callback (producer) to ProcessFileSystemWatcherEvents
        /// (consumer); UnInit also sets it to release the waiting thread so it can exit.
        /// </summary>
        AutoResetEvent doProcessFileSystemWatcherEvents;

        // Watcher for the playback folder
        FileSystemWatcher fileSystemWatcher;

        // Thread that reads the playback folder
        Thread _playbackDirectoryProcessorThread;

        // Delegate definition for enabling/disabling controls
        internal delegate void EnableEventHandler(object sender, EnableEventArgs e);

        // Methods to invoke public enable events
        internal class EnableEventArgs : EventArgs
        {
            private bool enable;

            public EnableEventArgs(bool e)
            {
                enable = e;
            }

            /// <summary>
            /// OnEnableControls passes false while the directory worker reads a folder, and true
            /// once it finishes or fails.
            /// </summary>
            public bool Enable
            {
                get { return enable; }
                set { enable = value; }
            }
        }

        // Internal class to pass arguments - we need to silence watcher for updates
        private class FileSystemWatcherEventArgs
        {
            public System.IO.WatcherChangeTypes Changes;
            public string Path;

            public FileSystemWatcherEventArgs(System.IO.WatcherChangeTypes changes, string path)
            {
                Changes = changes;
                Path = path;
            }
        }

		/// <summary>
		/// Only builds the designer controls; the watcher, the signal and the background thread
		/// exist only after Init, so anything touching fileSystemWatcher needs Init first.
		/// </summary>
		public PlaybackSettings()		
		{
			InitializeComponent();
		}
		#endregion Designer Generated Code

		#region Language Methods
		/// <summary>
		/// Changes the language of this pane to the one currently selected.
		/// </summary>
		public override void SetLanguage()
		{
			// Replaces the designer placeholder texts ("label1", "label2") with resource strings,
			// so it must run before the pane is shown and again after each language change.
			this.Text = UIResources.GetString("ImageRecordPlaybackTabPlayback");
            this.groupBoxPlaybackFolder.Text = UIResources.GetString("gbPlaybackFolder");
            this.labelImageCount.Text = UIResources.GetString("lblImageCount");
            this.buttonSelectPlaybackFolder.Text = UIResources.GetString("btnSelectFolder");
            this.groupBoxPlaybackMode.Text = UIResources.GetString("gbPlaybackMode");
            this.radioButtonContinuous.Text = UIResources.GetString("rbContinuous");
            this.radioButtonSinglePass.Text = UIResources.GetString("rbSinglePass");
            this.labelTimeDelay.Text = UIResources.GetString("lblTimeDelay");
            this.labelSeconds.Text = UIResources.GetString("lblSeconds");
            this.buttonPlaybackNow.Text = UIResources.GetString("btnPlaybackNow");
		}
		#endregion Language Methods

        #region Implementation Methods

        /// <summary>
        /// Returns the base-class list that Init clears; nothing in this class adds to it.
        /// </summary>
        public ArrayList GetParameters()
		{
			return mContentParameters;
		}

		/// <summary>
		/// Order matters here: mManager is assigned before the watcher thread starts because that
		/// thread loops only while mManager is non-null, and the watcher is created before the list
		/// is seeded because seeding triggers a count that uses it.
		/// </summary>
		public void Init(ManagerBase manager)
		{
			mManager = manager;
			mContentParameters.Clear();
			ClearTableViewNodes();
			// create table view headers and add them to the view
			AddTableViewNode(new TableViewHeaderNode(this, 1));

			// init time delay
			numericUpDownTimeDelay.Increment = 0.1M;
			// Minimum and Maximum are set before PlaybackDelay writes the spinner Value, because
			// NumericUpDown throws when Value falls outside its range.
			numericUpDownTimeDelay.Minimum = 0.5M;
			numericUpDownTimeDelay.Maximum = 60.0M;
			numericUpDownTimeDelay.DecimalPlaces = 1;
            // Writes both the field and the spinner; the spinner's ValueChanged then writes the
            // same value to the field again.
            this.PlaybackDelay = 0.5;

            this.PlaybackContinuous = false;
            // Bound once so the background thread can Invoke it on the UI thread for each queued
            // watcher event.
            updateFileListDelegate = new UpdateFileListHandler(updateFileList);
            // Starts unsignaled, so the background thread blocks until the first image event or
            // UnInit.
            doProcessFileSystemWatcherEvents = new AutoResetEvent(false);
            Thread fileSystemWatcherThread = new Thread(ProcessFileSystemWatcherEvents);
            // Background, so a thread blocked in WaitOne does not keep the process alive.
            fileSystemWatcherThread.IsBackground = true;
            fileSystemWatcherThread.Name = "FileSystemWatcher Playback";
            fileSystemWatcherThread.Start();
            // No Path is set here; raising events is turned on only after countImageFiles or the
            // directory worker assigns an existing folder.
            fileSystemWatcher = new FileSystemWatcher();
            // Watches only the folder itself, matching the non-recursive file enumeration used for
            // loading and counting.
            fileSystemWatcher.IncludeSubdirectories = false;
            fileSystemWatcher.Created += this.fileSystemWatcher_Created_Deleted_Renamed;
            fileSystemWatcher.Deleted += this.fileSystemWatcher_Created_Deleted_Renamed;
            fileSystemWatcher.Renamed += this.fileSystemWatcher_Created_Deleted_Renamed;

            // The MRU setter may have filled the list before Init; only an empty list is seeded
            // with the user's Personal folder, and that insertion also loads it.
            if (this.comboBoxPlaybackFolderList.Items.Count == 0)
            {
                // populate MRU with MyDocuments folder
                this.insertFolderInPlaybackFolderList(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal));
            }

			this.SubscribeDependentParams();
		}

		public void UnInit(SetupTree setup, ManagerBase manager)
		{
			// mManager is cleared before the signal is set, so the woken thread sees null and
			// leaves its loop instead of waiting again.
			this.UnSubscribeDependentParams();
			this.ClearTableViewNodes();
            this.mManager = null;
            this.doProcessFileSystemWatcherEvents.Set();
            this.UnInitPaneTabPageBase();
        }

        /// <summary>
        /// A null value is ignored. Image index 1 is the play image; PlaybackRunning switches
        /// between index 1 and index 5.
        /// </summary>
        public ImageList PlaybackImageList
        {
            set
            {
                if (value != null)
                {
                    this.buttonPlaybackNow.ImageList = value;
                    this.buttonPlaybackNow.ImageIndex = 1;
                }
            }
        }

        /// <summary>
        /// Stops callbacks until ResumeFileSystemWatcher; events that happen in between are not
        /// queued.
        /// </summary>
        public void SuspendFileSystemWatcher()
        {
            this.fileSystemWatcher.EnableRaisingEvents = false;
        }

        /// <summary>
        /// Reloads the selected folder, which turns raising events off and starts the directory
        /// worker, and then turns raising events on again straight away if a path has ever been
        /// set.
        /// </summary>
        public void ResumeFileSystemWatcher()
        {
            if (this.comboBoxPlaybackFolderList.SelectedItem != null)
            {
                this.populateFilmstripFromFolder(this.comboBoxPlaybackFolderList.SelectedItem.ToString());
            }
            // Path stays empty until a folder has been counted or loaded, and this check skips
            // enabling the watcher in that case.
            if (!String.IsNullOrEmpty(this.fileSystemWatcher.Path))
            {
                this.fileSystemWatcher.EnableRaisingEvents = true;
            }
        }
        /// <summary>
        /// The getter returns a snapshot in display order. The setter appends without removing
        /// duplicates or applying the ten-entry cap.
        /// </summary>
        public List<string> MRU
        {
            get
            { 
                // CopyTo into a string array needs every item to be a string; all insertions in
                // this class add strings.
                string[] array = new string[this.comboBoxPlaybackFolderList.Items.Count];
                this.comboBoxPlaybackFolderList.Items.CopyTo(array, 0);
                return new List<string>(array);
            }
            set
            {
                if (value != null)
                {
                    this.comboBoxPlaybackFolderList.Items.AddRange(value.ToArray());
                }
            }
        }

        /// <summary>
        /// Both radio buttons share a group box, so checking one unchecks the other; false selects
        /// single pass.
        /// </summary>
        public bool PlaybackContinuous
        {
            get { return this.radioButtonContinuous.Checked; }
            set
            {
                if (value)
                {
                    this.radioButtonContinuous.Checked = true;
                }
                else
                {
                    this.radioButtonSinglePass.Checked = true;
                }
            }
        }

        /// <summary>
        /// The value must lie between 0.5 and 60 because the setter writes the spinner Value
        /// directly; 0.25, for example, would throw.
        /// </summary>
        public double PlaybackDelay
        {
            get { return this.playbackDelay; }
            set
            {
                this.playbackDelay = value;
                this.numericUpDownTimeDelay.Value = (decimal)value;
            }
        }

		[Browsable(false)]
		[Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		[ReadOnly(true)]
		public override void Cut()
		{
            // check whether this is visible or not
            if (!this.Visible)
            {
                return;
            }
            
            // Example: with text C:\Images, SelectionStart 3 and length 3, "Ima" goes to the
            // clipboard, the text becomes C:\ges and the caret stays at 3.
            if (this.comboBoxPlaybackFolderList.SelectionLength > 0 && this.comboBoxPlaybackFolderList.Focused)
            {
				// Passing true keeps the data on the clipboard after the application exits.
				Clipboard.SetDataObject(this.comboBoxPlaybackFolderList.SelectedText, true);
                int holdSelStart = this.comboBoxPlaybackFolderList.SelectionStart;
                string holdText = this.comboBoxPlaybackFolderList.Text.Remove(this.comboBoxPlaybackFolderList.SelectionStart, this.comboBoxPlaybackFolderList.SelectionLength);
                // Setting Text raises TextChanged, so the image count is recomputed and
                // didTextChange is set.
                this.comboBoxPlaybackFolderList.Text = holdText;
                this.comboBoxPlaybackFolderList.SelectionStart = holdSelStart;
            }
            if (this.numericUpDownTimeDelay.SelectionLength > 0 && this.numericUpDownTimeDelay.Focused)
            {
                this.numericUpDownTimeDelay.Cut();
			}
		}

		[Browsable(false)]
		[Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		[ReadOnly(true)]
		public override void Copy()
		{
            // check whether this is visible or not
            if (!this.Visible)
            {
                return;
            }

            // Each control is checked on its own; in practice only the focused one, if any, has a
            // selection that qualifies.
            if (this.comboBoxPlaybackFolderList.SelectionLength > 0 && this.comboBoxPlaybackFolderList.Focused)
            {
				Clipboard.SetDataObject(this.comboBoxPlaybackFolderList.SelectedText, true);
            }
            if (this.textBoxImageCount.SelectionLength > 0 && this.textBoxImageCount.Focused)
            {
                this.textBoxImageCount.Copy();
            }
            if (this.numericUpDownTimeDelay.SelectionLength > 0 && this.numericUpDownTimeDelay.Focused)
            {
                this.numericUpDownTimeDelay.Copy();
			}
		}

		[Browsable(false)]
		[Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
		[ReadOnly(true)]
		public override void Paste()
		{
            // check whether this is visible or not
            if (!this.Visible)
            {
                return;
            }

            // Only text data is pasted; other clipboard formats are ignored.
            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                if (this.comboBoxPlaybackFolderList.Focused == true)
                {
                    string text = Clipboard.GetDataObject().GetData(DataFormats.Text) as string;
                    if (text != null)
                    {
                        int holdSelStart = this.comboBoxPlaybackFolderList.SelectionStart;
                        string holdText = this.comboBoxPlaybackFolderList.Text.Remove(this.comboBoxPlaybackFolderList.SelectionStart, this.comboBoxPlaybackFolderList.SelectionLength);
                        // Example: with text C:\Data, selection start 3 and length 4, pasting
                        // "Logs" gives C:\Logs and the caret moves to 3 + 4 = 7, just after the
                        // pasted text.
                        holdText = holdText.Insert(this.comboBoxPlaybackFolderList.SelectionStart, text);
                        this.comboBoxPlaybackFolderList.Text = holdText;
                        this.comboBoxPlaybackFolderList.SelectionStart = holdSelStart + text.Length;
                    }
                }
                if (this.numericUpDownTimeDelay.Focused)
                {
                    this.numericUpDownTimeDelay.Paste();
                }
            }
		}

        /// <summary>
        /// A plain flag; nothing else in this class reads or writes isPaused.
        /// </summary>
        public bool IsPaused
        {
            get { return this.isPaused; }
            set { this.isPaused = value; }
        }

        #endregion Implementation Methods


        #region Notofications

        /// <summary>
        /// PlaybackImageArrived is raised on the directory worker thread during a folder load and
        /// on the UI thread from updateFileList, so its handlers must cope with both threads; the
        /// other events are raised on the caller's thread.
        /// </summary>
        internal event System.EventHandler PlaybackBegin;
        internal event System.EventHandler PlaybackStart;
        internal event System.EventHandler PlaybackPause;
        internal event System.EventHandler PlaybackStop;
        internal event System.EventHandler PlaybackImageClear;
        internal event PlaybackImageArrivedHandler PlaybackImageArrived;
        internal event PlaybackImageDeletedHandler PlaybackImageDeleted;
        internal event PlaybackFolderChangedHandler PlaybackFolderChanged;
        internal event EnableEventHandler EnableControls;
        
        /// <summary>
        /// Each On helper checks for subscribers, so raising an event that nobody handles does
        /// nothing.
        /// </summary>
        private void OnPlaybackBegin()
        {
            if (this.PlaybackBegin != null)
            {
                this.PlaybackBegin(this, new EventArgs());
            }
        }

        private void OnPlaybackStart()
        {
            if (this.PlaybackStart != null)
            {
                this.PlaybackStart(this, new EventArgs());
            }
        }

        private void OnPlaybackPause()
        {
            if (this.PlaybackPause != null)
            {
                this.PlaybackPause(this, new EventArgs());
            }
        }

        private void OnPlaybackStop()
        {
            if (this.PlaybackStop != null)
            {
                this.PlaybackStop(this, new EventArgs());
            }
        }        

        private void OnPlaybackImageClear()
        {
            if (this.PlaybackImageClear != null)
            {
                this.PlaybackImageClear(this, new EventArgs());
            }
        }

        /// <summary>
        /// Exceptions from handlers reach the caller: ProcessImageFile turns them into a failed
        /// count and updateFileList logs them.
        /// </summary>
        private void OnPlaybackImageArrived(string fileName)
        {
            if (this.PlaybackImageArrived != null)
            {
                this.PlaybackImageArrived(fileName);
            }
        }

        private void OnPlaybackImageDeleted(string fileName)
        {
            if (this.PlaybackImageDeleted != null)
            {
                this.PlaybackImageDeleted(fileName);
            }
        }

        /// <summary>
        /// Wraps the flag in EnableEventArgs; handlers receive false while a folder loads.
        /// </summary>
        private void OnEnableControls(bool enable)
        {
            if (this.EnableControls != null)
            {
                EnableEventArgs arg = new EnableEventArgs(enable);
                this.EnableControls(this, arg);
            }
        }

		/// <summary>
		/// Have to implement this, but no parameters to subscribe to in this pane.
		/// </summary>
		protected override void paramToSubscribe_ValueChanged(object sender,
            ParameterValueChangedEventArgs e)
		{
			// Nothing happens whether or not the manager is set; the override exists only because
			// the base class requires it.
			if (mManager == null)
			{
				return;
			}
		}
        #endregion Notofications

        /// <summary>
        /// Only deselects the entry; the list, the image count and the watcher are left as they
        /// are.
        /// </summary>
        public void Clear()
        {
            this.comboBoxPlaybackFolderList.SelectedItem = null;
        }

        /// <summary>
        /// Counts .bmp and .jpg entries directly in the folder; for example, 3 .bmp files and 2
        /// .jpg files give 5. On an exception it returns 0 without updating the button, though
        /// TextChanged sets the button itself.
        /// </summary>
        private int countImageFiles(string directoryPath)
        {
            int count = 0;

            try
            {
                //Suspend FS watcher
                this.fileSystemWatcher.EnableRaisingEvents = false;

                // A missing folder yields 0 and leaves raising events off.
                if (System.IO.Directory.Exists(directoryPath))
                {
                    // store directory info
                    string[] fileNames = System.IO.Directory.GetFileSystemEntries(directoryPath, "*.bmp");

                    count += fileNames.Length;

                    // store directory info
                    fileNames = System.IO.Directory.GetFileSystemEntries(directoryPath, "*.jpg");

                    count += fileNames.Length;
                }
            }
            catch
            {
                return 0;
            }
            finally
            {
                // Runs even after an exception. The watcher is re-pointed at whatever existing
                // folder was counted, which may be text typed into the list rather than the loaded
                // folder.
                if (System.IO.Directory.Exists(directoryPath))
                {
                    //Resume FS watcher
                    this.fileSystemWatcher.Path = directoryPath;
                    this.fileSystemWatcher.EnableRaisingEvents = true;
                }
            }

            // The playback button is enabled only when at least one image is found.
            this.buttonPlaybackNow.Enabled = count > 0;

            // return file count
            return count;
        }

        /// <summary>
        /// Raising events is turned off and listeners are cleared before loading. A missing folder
        /// leaves the images cleared, the watcher off and the controls enabled.
        /// </summary>
        private void populateFilmstripFromFolder(string folderName)
        {
            this.fileSystemWatcher.EnableRaisingEvents = false;
            
            this.OnPlaybackImageClear();

            if (System.IO.Directory.Exists(folderName))
            {
                this.OnEnableControls(false);
                // This is a foreground thread; it reports back with BeginInvoke, so the control
                // needs a live window handle while it runs.
                this._playbackDirectoryProcessorThread = new Thread(ProcessPlaybackDirectoryThread);
                this._playbackDirectoryProcessorThread.Name = "Playback Directory Processor thread";
                this._playbackDirectoryProcessorThread.Start(folderName);
            }
        }

        /// <summary>
        /// Runs on its own thread: it enumerates all .jpg files and then all .bmp files before
        /// raising any arrival, and counts only arrivals whose handlers did not throw.
        /// </summary>
        void ProcessPlaybackDirectoryThread(object param)
		{
			string playbackFolder = param as string;
            int imageCount = 0;

            string[] fileNames;

            // NOTE: Occasionaly, we get exceptions from Interop.Imaging.dll when trying to read
            // playback files. The likely cause is that we try to read the image file while it is 
            // still being written to the disk. Therefore, we first enumerate all files in the 
            // directory and only then we start decoding them. If you find exceptions in Playback, look here.
            try
            {
                fileNames = System.IO.Directory.GetFiles(playbackFolder, "*.jpg");
                foreach (string fileName in fileNames)
                    imageCount += ProcessImageFile(fileName) ? 1 : 0;

                fileNames = System.IO.Directory.GetFiles(playbackFolder, "*.bmp");
                foreach (string fileName in fileNames)
                    imageCount += ProcessImageFile(fileName) ? 1 : 0;
            }
            catch (Exception ex)
            {
                // If enumeration fails, the error is logged and only the controls are re-enabled;
                // the count, the watcher and the folder-changed notification are left unchanged.
                Cognex.GalnoRia.DataMan.Utils.Debug.print(this, 3 /*Error*/, ex);
                _playbackDirectoryProcessorThread = null;
                this.BeginInvoke((MethodInvoker)delegate()
                {
                    this.OnEnableControls(true);
                });
                return;
            }

            _playbackDirectoryProcessorThread = null;

            // All UI work after loading is marshalled to the UI thread: controls are re-enabled,
            // PlaybackBegin is raised, the count is shown, the watcher is armed on this folder and
            // listeners are told the folder changed.
            this.BeginInvoke((MethodInvoker)delegate() 
            {
                this.OnEnableControls(true);
                this.OnPlaybackBegin();
                this.textBoxImageCount.Text = imageCount.ToString();
                this.textBoxImageCount.Update();

                this.fileSystemWatcher.Path = playbackFolder;
                this.fileSystemWatcher.EnableRaisingEvents = true;

                // For example, a folder with no .jpg or .bmp files leaves Playback disabled.
                this.buttonPlaybackNow.Enabled = imageCount > 0;

                if (this.PlaybackFolderChanged != null)
                {
                    this.PlaybackFolderChanged();
                }
            });
        }

        /// <summary>
        /// Returns true when no arrival handler threw, which includes the case of no subscribers.
        /// </summary>
        private bool ProcessImageFile(string fileName)
        {
            try
            {
                this.OnPlaybackImageArrived(fileName);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Guards against re-entry: changing the list's items and selection raises control events
        /// that could lead back into insertFolderInPlaybackFolderList during an insert.
        /// </summary>
        private bool isProcessingPlaybackFolder = false;

        private void insertFolderInPlaybackFolderList(string folderName)
        {
            if (this.isProcessingPlaybackFolder)
            {
                return;
            }

            try
            {
                this.isProcessingPlaybackFolder = true;
                this.Cursor = Cursors.WaitCursor;

                // There are three cases. If the list is non-empty and the folder is not first, it
                // is moved or inserted to the front; for example, [A, B, C] plus B gives [B, A,
                // C]. If the list is empty, the folder is added. If it is already first, nothing
                // changes, but it is still reselected and reloaded.
                if (this.comboBoxPlaybackFolderList.Items.Count > 0 && this.comboBoxPlaybackFolderList.Items[0].ToString() != folderName)
                {
                    // check whether this is already in the list, then remove it
                    if (this.comboBoxPlaybackFolderList.Items.Contains(folderName))
                    {
                        this.comboBoxPlaybackFolderList.Items.Remove(folderName);
                    }
                    
                    // insert at first position
                    this.comboBoxPlaybackFolderList.Items.Insert(0, folderName);
                    this.didTextChange = true;
                }
                else if (this.comboBoxPlaybackFolderList.Items.Count == 0)
                {
                    //insert in combobox.Items
                    this.comboBoxPlaybackFolderList.Items.Add(folderName);
                    this.didTextChange = true;
                }

                // Each call inserts at most one entry, so removing index 10, the oldest, keeps the
                // list at ten.
                if (this.comboBoxPlaybackFolderList.Items.Count > 10)
                {
                    this.comboBoxPlaybackFolderList.Items.RemoveAt(10);
                }
                
                //set index
                this.comboBoxPlaybackFolderList.SelectedIndex = this.comboBoxPlaybackFolderList.Items.IndexOf(folderName);

                // SelectedItem is non-null because the folder was just placed in the list and
                // selected.
                this.populateFilmstripFromFolder(this.comboBoxPlaybackFolderList.SelectedItem.ToString());
            }
            finally
            {
                this.isProcessingPlaybackFolder = false;
                this.Cursor = Cursors.Default;

            }
        }

        #region Event Handlers
        private void buttonSelectPlaybackFolder_Click(object sender, System.EventArgs e)
        {
            // With no selection the cast gives null, and the dialog opens at its default location.
            this.folderBrowserDialogPlayback.SelectedPath = (string)this.comboBoxPlaybackFolderList.SelectedItem;
            if (this.folderBrowserDialogPlayback.ShowDialog() == DialogResult.OK)
            {
                this.insertFolderInPlaybackFolderList(this.folderBrowserDialogPlayback.SelectedPath);
                // Focus moves to the Select button, and the list's Validating skips acceptance
                // while this button has focus.
                this.buttonSelectPlaybackFolder.Focus();
            }
        }

        /// <summary>
        /// Returns true for an existing folder (which is then inserted and loaded) or for empty
        /// text (which clears images), and false for a missing folder. The not-found message
        /// appears only when didTextChange is set, and the flag is then cleared so repeated
        /// validation stays quiet.
        /// </summary>
        private bool acceptPlaybackFolder(string folderName)
        {
            if (System.IO.Directory.Exists(folderName))
            {
                int holdInsertionPoint = this.comboBoxPlaybackFolderList.SelectionStart;
                this.insertFolderInPlaybackFolderList(folderName);
                // Insertion resets the list's text and selection, so the caret position from
                // before is restored.
                this.comboBoxPlaybackFolderList.SelectionStart = holdInsertionPoint;
            }
            else if (folderName == string.Empty)
            {
                this.OnPlaybackImageClear();
            }
            else if (folderName != string.Empty)
            {
                if (this.didTextChange)
                {
                    System.Windows.Forms.MessageBox.Show(this, UIResources.GetString("FolderDoesNotExist"),
                    UIResources.GetString("gbPlaybackFolder"),
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }

                this.didTextChange = false;
                //Remove that item because its incorrect
                if (this.comboBoxPlaybackFolderList.Items.Contains(folderName))
                {
                    this.comboBoxPlaybackFolderList.Items.Remove(folderName);
                }
                this.comboBoxPlaybackFolderList.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows the copy cursor only for file drops; anything else is refused.
        /// </summary>
        private void comboBoxPlaybackFolderList_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Only the first dropped path is used, and a file is replaced by its folder; for example,
        /// C:\Img\a.jpg becomes C:\Img. Any exception is logged and otherwise ignored.
        /// </summary>
        private void comboBoxPlaybackFolderList_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                Array filepaths = (Array)e.Data.GetData(DataFormats.FileDrop);
                if (filepaths != null)
                {
                    string fileName = filepaths.GetValue(0).ToString();
                    if (!System.IO.Directory.Exists(fileName))
                    {
                        //its a file, get root path
                        fileName = System.IO.Path.GetDirectoryName(fileName);
                    }
                    if (fileName.Length > 0)
                    {
                        this.insertFolderInPlaybackFolderList(fileName);
                        this.comboBoxPlaybackFolderList.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                Cognex.GalnoRia.DataMan.Utils.Debug.print(this, 3/* Error */, ex);
            }
        }

        /// <summary>
        /// Fires on each keystroke and each programmatic Text change; every time, it recounts
        /// images and may re-point the watcher at the typed path.
        /// </summary>
        private void comboBoxPlaybackFolderList_TextChanged(object sender, System.EventArgs e)
        {
            String folderName = this.comboBoxPlaybackFolderList.Text;
            int imageCount = this.countImageFiles(folderName);
            this.textBoxImageCount.Text = imageCount.ToString();
            this.buttonPlaybackNow.Enabled = imageCount > 0;
            this.didTextChange = true;
        }

        /// <summary>
        /// Controls the folder-not-found message in acceptPlaybackFolder: typing, text changes,
        /// committed selections and insertions set it, and showing the message clears it.
        /// </summary>
        private bool didTextChange = false;

        /// <summary>
        /// Fires only when the user picks an entry from the drop-down, not when code changes the
        /// selection.
        /// </summary>
        private void comboBoxPlaybackFolderList_SelectionChangeCommitted(object sender, System.EventArgs e)
        {
            // get the selected item
            object selectedItem = this.comboBoxPlaybackFolderList.SelectedItem;
            if (selectedItem == null)
            {
                return;
            }

            this.didTextChange = true;
            this.acceptPlaybackFolder(selectedItem.ToString());
            this.comboBoxPlaybackFolderList.Focus();
        }

        /// <summary>
        /// Blocks invalid path characters except control codes 1 to 31, so that Backspace (8) and
        /// Enter (13) still reach the handling below.
        /// </summary>
        private void comboBoxPlaybackFolderList_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // we don't want to allow invalid path chars
            foreach (char c in System.IO.Path.GetInvalidPathChars())
            {
                if (c == e.KeyChar)
                {
                    if (e.KeyChar < 1 || e.KeyChar > 31)
                    {
                        e.Handled = true;
                        System.Media.SystemSounds.Beep.Play();
                    }
                }
            }

            // Enter accepts the typed folder, and marking it handled stops the default key
            // processing.
            if (e.KeyChar == 13)
            {
                acceptPlaybackFolder(this.comboBoxPlaybackFolderList.Text);
                this.comboBoxPlaybackFolderList.Focus();
                e.Handled = true;
            }

            if (!e.Handled)
            {
                this.didTextChange = true;
            }
        }

        /// <summary>
        /// Widens the drop-down to fit the widest entry and never shrinks it. Scroll bar width is
        /// added when there are more items than MaxDropDownItems; for example, a 300-pixel entry
        /// with 12 items and a maximum of 8 gives 300 plus the scroll bar width.
        /// </summary>
        private void comboBoxPlaybackFolderList_DropDown(object sender, System.EventArgs e)
        {
            ComboBox buildCombo = (ComboBox)sender;
            
            // Set the drop down width to the minimum width of the ComboBox
            int length = buildCombo.DropDownWidth;

            int newLength;
            Graphics defgr = buildCombo.CreateGraphics();
            Font ctlfont = buildCombo.Font;

            int vscrollbarwidth = (buildCombo.Items.Count > buildCombo.MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0;
            
            foreach (string s in ((ComboBox)sender).Items)
            {
                newLength = (int)defgr.MeasureString((s as string), ctlfont).Width + vscrollbarwidth;
                if (length < newLength)
                {
                    length = newLength;
                }
            }
            buildCombo.DropDownWidth = length;
        }

        /// <summary>
        /// Never cancels validation. It skips acceptance while the Select button has focus, so
        /// clicking Select does not first reject half-typed text.
        /// </summary>
        private void comboBoxPlaybackFolderList_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!this.buttonSelectPlaybackFolder.Focused)
            {
                this.acceptPlaybackFolder(this.comboBoxPlaybackFolderList.Text);
            }
        }


        /// <summary>
        /// On Enter, the spinner value is clamped to Minimum and Maximum and stored in
        /// playbackDelay without changing the spinner itself; other keys are ignored.
        /// </summary>
        private void numericUpDownTimeDelay_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
            {
                return;
            }
            double newDelayInSeconds = (double)this.numericUpDownTimeDelay.Value;
            if (newDelayInSeconds < (double)this.numericUpDownTimeDelay.Minimum)
            {
                newDelayInSeconds = (double)this.numericUpDownTimeDelay.Minimum;
            }
            else if (newDelayInSeconds > (double)this.numericUpDownTimeDelay.Maximum)
            {
                newDelayInSeconds = (double)this.numericUpDownTimeDelay.Maximum;
            }
            this.playbackDelay = newDelayInSeconds;
        }


        /// <summary>
        /// Writes the clamped value back into the spinner, so Validated then reads a value within
        /// range.
        /// </summary>
        private void numericUpDownTimeDelay_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double newDelayInSeconds = (double)this.numericUpDownTimeDelay.Value;
            if (newDelayInSeconds < (double)this.numericUpDownTimeDelay.Minimum)
            {
                newDelayInSeconds = (double)this.numericUpDownTimeDelay.Minimum;
            }
            else if (newDelayInSeconds > (double)this.numericUpDownTimeDelay.Maximum)
            {
                newDelayInSeconds = (double)this.numericUpDownTimeDelay.Maximum;
            }
            this.numericUpDownTimeDelay.Value = (decimal)newDelayInSeconds;
        }

        /// <summary>
        /// If the spinner text was cleared, it is refilled from Value so the display matches
        /// playbackDelay.
        /// </summary>
        private void numericUpDownTimeDelay_Validated(object sender, System.EventArgs e)
        {
            this.playbackDelay = (double)this.numericUpDownTimeDelay.Value;
            if (this.numericUpDownTimeDelay.Text == "")
            {
                this.numericUpDownTimeDelay.Text = this.numericUpDownTimeDelay.Value.ToString();
            }
        }

        /// <summary>
        /// Keeps playbackDelay in sync with arrow clicks and with the PlaybackDelay setter.
        /// </summary>
        private void numericUpDownTimeDelay_ValueChanged(object sender, System.EventArgs e)
        {
            this.playbackDelay = (double)this.numericUpDownTimeDelay.Value;
        }

        #endregion Event Handlers

        bool isPaused;

        // delegate definition and instance variable (FileSystemWatcher)
        delegate void UpdateFileListHandler(System.IO.FileSystemEventArgs e);
        /// <summary>
        /// Runs on the UI thread through Invoke from ProcessFileSystemWatcherEvents. It handles
        /// created, deleted and renamed image files, updates the count from the selected entry and
        /// logs any exception, including one raised when nothing is selected.
        /// </summary>
        private void updateFileList(System.IO.FileSystemEventArgs e)
        {            
            try
            {
                if ((e.ChangeType & System.IO.WatcherChangeTypes.Created) != 0)
                {
                    // New image
                    Stopwatch timer = new Stopwatch();
                    timer.Start();
                    // The FileSystemWatcher is unreliable when files are transfered from a remote disk to the local disk
                    // We observed that sometimes the FSW gets the event and the file is still only 0 bytes long. By
                    // trying to open the file and waiting for a limited amount of time (FSW won't tell us the file write
                    // is complete unfortunately) we can make sure the file is complete before we process it.
                    // NOTE: this incurs a minimum 300 ms stall in playback speed.
                    while (timer.ElapsedMilliseconds < 300)
                    {
                        try
                        {                            
                            using (System.IO.File.OpenRead(e.FullPath))
                            {
                                // The mere fact that we could open the file, read-only, means that the file is not locked by another app
                            }

                            // The file opened, so the wait ends early; otherwise the loop keeps
                            // retrying until 300 ms have passed.
                            break;
                       }
                        catch
                        {
                            // File is still locked
                        }
                    }

                    // The arrival is raised even if the file never opened within 300 ms.
                    this.OnPlaybackImageArrived(e.FullPath);
                    this.textBoxImageCount.Text = this.countImageFiles(this.comboBoxPlaybackFolderList.SelectedItem.ToString()).ToString();
                    this.textBoxImageCount.Update();
                }
                else if ((e.ChangeType & System.IO.WatcherChangeTypes.Deleted) != 0)
                {
                    // Image deleted
                    this.OnPlaybackImageDeleted(e.FullPath);
                    this.textBoxImageCount.Text = this.countImageFiles(this.comboBoxPlaybackFolderList.SelectedItem.ToString()).ToString();
                    this.textBoxImageCount.Update();
                }
                else if ((e.ChangeType & System.IO.WatcherChangeTypes.Renamed) != 0)
                {
                    System.IO.RenamedEventArgs renameArgs = e as System.IO.RenamedEventArgs;
                    // A rename to an image name raises only an arrival for the new path; a rename
                    // away from an image name raises a deletion for the old path.
                    if (IsImageFile(renameArgs.FullPath))
                    {
                        this.OnPlaybackImageArrived(e.FullPath);
                        this.textBoxImageCount.Text = this.countImageFiles(this.comboBoxPlaybackFolderList.SelectedItem.ToString()).ToString();
                        this.textBoxImageCount.Update();
                    }
                    else
                    {
                        this.OnPlaybackImageDeleted(renameArgs.OldFullPath);
                    }
                }
            }
            catch (Exception ex)
            {
                Cognex.GalnoRia.DataMan.Utils.Debug.print(this, 3 /*Error*/, ex);
            }
        }

        /// <summary>
        /// The consumer loop on the background thread: it waits for a signal, drains the queue and
        /// exits after a wake-up that finds mManager null.
        /// </summary>
        private void ProcessFileSystemWatcherEvents()
        {
            System.IO.FileSystemEventArgs thisEvent = null;
            while (this.mManager != null) // this keeps running until this class stops
            {
                if (doProcessFileSystemWatcherEvents.WaitOne() && this.mManager != null) // we wait forever for signals that we need to do some work
                {
                    doProcessFileSystemWatcherEvents.Reset();

                    // A single signal may stand for several Set calls, because an AutoResetEvent
                    // does not count them, so the whole queue is drained each time. Count is read
                    // outside the lock, while Dequeue happens inside it.
                    while (FileSystemWatcherEvents.Count > 0)
                    {
                        lock (FileSystemWatcherEvents)
                        {
                            thisEvent = FileSystemWatcherEvents.Dequeue();
                        }

                        // Invoke is synchronous, so events are applied on the UI thread in queue
                        // order, one at a time.
                        textBoxImageCount.Invoke(updateFileListDelegate, thisEvent);
                    }
                }
            }
        }
        /// <summary>
        /// Compares extensions without regard to case; for example, A.JPG matches but a.jpeg does
        /// not.
        /// </summary>
        private bool IsImageFile(string fileName)
        {
            string extension = System.IO.Path.GetExtension(fileName);
            return (String.Compare(extension, ".jpg", true) == 0 || String.Compare(extension, ".bmp", true) == 0);
        }

        /// <summary>
        /// Called on a watcher thread, not the UI thread, so it only filters and enqueues. A rename
        /// is queued if either its old or its new name is an image file.
        /// </summary>
        private void fileSystemWatcher_Created_Deleted_Renamed(object sender, FileSystemEventArgs e)
        {
            bool enqueue = false;

            // only queue events for image files
            if ((e.ChangeType & (WatcherChangeTypes.Created | WatcherChangeTypes.Deleted | WatcherChangeTypes.Renamed)) != 0)
            {
                RenamedEventArgs rname = e as RenamedEventArgs;
                if (rname != null)
                {
                    // if we are here, this is a rename event
                    enqueue = (IsImageFile(rname.OldName) || IsImageFile(rname.Name));
                }
                else
                {
                    enqueue = IsImageFile(e.Name);
                }

                if (enqueue)
                {
                    lock (FileSystemWatcherEvents)
                    {
                        this.FileSystemWatcherEvents.Enqueue(e);
                    }
                    // Signalled after the lock is released, so the consumer can dequeue at once.
                    doProcessFileSystemWatcherEvents.Set();
                }
            }
        } 

        #region property PlaybackRunning
        private bool playbackRunning = false;

        /// <summary>
        /// Each click toggles between running and paused through the PlaybackRunning setter.
        /// </summary>
        private void buttonPlaybackNow_Click(object sender, System.EventArgs e)
        {
            this.PlaybackRunning = !playbackRunning;
        }

        /// <summary>
        /// The setter does not compare with the old value, so setting true twice raises
        /// PlaybackBegin and PlaybackStart twice. Setting false raises PlaybackPause, not
        /// PlaybackStop.
        /// </summary>
        public bool PlaybackRunning
        {
            get { return playbackRunning; }
            set 
            { 
                playbackRunning = value;
                if (value)
                {
                    // playback image(s) now
                    // force the notification event

                    this.OnPlaybackBegin();
                    
                    // kludgily, we need to pump some events to make sure all backlog stacked up during capture is consumed
                    Application.DoEvents();

                    // Raised after pending window messages have been processed, so listeners start
                    // with that backlog already handled.
                    this.OnPlaybackStart();
                    
                    // set the buttonPlaybackNow to say "Pause"                        
                    try
                    {
                        // The image index is changed only after PlaybackImageList has supplied a
                        // list; 5 is the pause image and 1 the play image.
                        if (this.buttonPlaybackNow.ImageList != null)
                        {
                            this.buttonPlaybackNow.ImageIndex = 5;
                        }
                        this.buttonPlaybackNow.Text = UIResources.GetString("btnPlaybackPause");
                    }
                    catch
                    {
                        // Exception handling: If the image list hasn't been initialized.
                    }
                }
                else
                {                                     
                    // firing the notification so that other processes can kludgily terrminate:
                    // For example, stop the motion triggering if it is on.
                    this.OnPlaybackPause();

                    // set the buttonPlaybackNow to say "Play"                       
                    try
                    {
                        if (this.buttonPlaybackNow.ImageList != null)
                        {
                            this.buttonPlaybackNow.ImageIndex = 1;
                        }
                        this.buttonPlaybackNow.Text = UIResources.GetString("btnPlaybackNow");
                    }
                    catch
                    {
                        // Exception handling: If the image list hasn't been initialized.
                    }
                }
            }
		}
        #endregion property PlaybackRunning

    }
}
