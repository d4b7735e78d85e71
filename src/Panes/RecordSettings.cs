/*
 * Lets the user pick a local folder and a file-name pattern, then saves the images buffered on the
 * connected device into that folder. Init looks up the setup parameters by path, binds the prefix
 * and format parameters to their controls, subscribes to the manager's BufferedImageArrived event,
 * and starts a background thread that forwards file-system watcher events to the UI thread.
 * Whenever the folder changes, RefreshGuiAfterTransferFolderChange recounts the images in it and
 * picks the next free index. Transfer Now starts a worker over a snapshot of the buffered image
 * slots and shows a modal progress dialog. Each image the worker delivers is named and saved by
 * the arrival handler, and the worker's Completed, Failed or Cancelled handler restores the pane's
 * state. UnInit detaches everything and lets the background thread exit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Commands;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
  public class RecordSettings : PaneTabPageBase
  {
    #region Private members

    /// <summary>
    /// One dialog instance is reused for every transfer; ResetControls and SetButtonState
    /// reinitialise it each time Transfer Now starts.
    /// </summary>
    ProgressDialog progressDialog = new ProgressDialog();

    // To enforce synchronization between bufferedImagesWorker events and GUI events that may cancel worker thread.
    Object generalLock = new Object();

    /// <summary>
    /// Upper bound for the "[index]" naming scheme, matching the five digits that
    /// SetFileFormatExample formats with "D5".
    /// </summary>
    private const int imageNameIndexMax = 99999;

    /// <summary>
    /// Index 0 is never produced or recognised: SearchGreatestMatchingFileName ignores 00000 and
    /// numbering restarts here.
    /// </summary>
    private const int imageNameIndexMin = 1;

    /// <summary>
    /// Next index used in "[index]" names. RefreshGuiAfterTransferFolderChange sets it to one past
    /// the greatest matching file, and the arrival handler increments it while the name is taken.
    /// </summary>
    private int imageNameIndex = imageNameIndexMin;

    private class FileSystemWatcherEventArgs
    {
      public WatcherChangeTypes Changes;
      public string Path;

      public FileSystemWatcherEventArgs(WatcherChangeTypes changes, string path)
      {
        this.Changes = changes;
        this.Path = path;
      }
    }

    /// <summary>
    /// Filled by watcher callbacks on watcher threads and drained by
    /// ProcessFileSystemWatcherEventsThread. Both sides lock the queue object itself around Enqueue
    /// and Dequeue.
    /// </summary>
    private Queue<FileSystemEventArgs> FileSystemWatcherEvents = new Queue<FileSystemEventArgs>();

    /// <summary>
    /// Setup paths that Init resolves through MainSetup.ContentDataObject. A path that does not
    /// resolve to the expected parameter type leaves its field null, and the related controls are
    /// hidden or skipped.
    /// </summary>
    string recordPrefixPathId = @"/Image lift/Record Prefix";
    string recordFormatPathId = @"/Image lift/Record Format";
    string deleteAfterTransferPathId = @"/Image lift/Delete After Transfer";
    string imageFormatPathId = @"/Image lift/Image format";
    string triggerTypePathId = @"/Communication/Interfaces/Input/Operation mode";
    string allowBufferOverwritePathId = @"/Image lift/Allow buffer overwrite";

    #endregion

    #region Windows Form Designer generated code

    private System.ComponentModel.IContainer components;
    private Panel panelBack;
    private Panel panelRecord;
    private GroupBox groupBoxTransferFolder;
    private ComboBox comboBoxTransferFolderList;
    private Label labelImageCount;
    private Button buttonSelectTransferFolder;
    private TextBox textBoxImageCount;
    private GroupBox groupBoxFilenameFormat;
    private Label labelFormat;
    private Label labelPrefix;
    private Button buttonTransferNow;
    private FolderBrowserDialog folderBrowserDialogRecord;
    private Button buttonClearTransferFolder;
    private Label labelExample;
    private TextBox textBoxFileFormatExample;
    private ComboBox comboBoxFormat;
    private TextBox textBoxPrefix;
    private GroupBox groupBoxImageCount;
    private TextBox textBoxBufferedImageCount;

    protected override void Dispose(bool disposing)
    {
      if(disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the control tree and wires the control events to the handlers below. The
    /// "label1"/"label2" texts are placeholders that SetLanguage replaces.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      panelBack = new Panel();
      panelRecord = new Panel();
      groupBoxImageCount = new GroupBox();
      textBoxBufferedImageCount = new TextBox();
      buttonTransferNow = new Button();
      groupBoxFilenameFormat = new GroupBox();
      textBoxFileFormatExample = new TextBox();
      comboBoxFormat = new ComboBox();
      textBoxPrefix = new TextBox();
      labelExample = new Label();
      labelFormat = new Label();
      labelPrefix = new Label();
      groupBoxTransferFolder = new GroupBox();
      buttonClearTransferFolder = new Button();
      buttonSelectTransferFolder = new Button();
      textBoxImageCount = new TextBox();
      comboBoxTransferFolderList = new ComboBox();
      labelImageCount = new Label();
      folderBrowserDialogRecord = new FolderBrowserDialog();
      panelBack.SuspendLayout();
      panelRecord.SuspendLayout();
      groupBoxImageCount.SuspendLayout();
      groupBoxFilenameFormat.SuspendLayout();
      groupBoxTransferFolder.SuspendLayout();
      SuspendLayout();
      //
      // panelBack
      //
      panelBack.Controls.Add(panelRecord);
      panelBack.Dock = DockStyle.Fill;
      panelBack.Location = new Point(0, 0);
      panelBack.Margin = new Padding(0);
      panelBack.Name = "panelBack";
      panelBack.Size = new Size(457, 261);
      panelBack.TabIndex = 6;
      //
      // panelRecord
      //
      panelRecord.Controls.Add(groupBoxImageCount);
      panelRecord.Controls.Add(buttonTransferNow);
      panelRecord.Controls.Add(groupBoxFilenameFormat);
      panelRecord.Controls.Add(groupBoxTransferFolder);
      panelRecord.Dock = DockStyle.Fill;
      panelRecord.Location = new Point(0, 0);
      panelRecord.Name = "panelRecord";
      panelRecord.Size = new Size(457, 261);
      panelRecord.TabIndex = 0;
      //
      // groupBoxImageCount
      //
      groupBoxImageCount.Controls.Add(textBoxBufferedImageCount);
      groupBoxImageCount.ForeColor = SystemColors.ControlText;
      groupBoxImageCount.Location = new Point(302, 101);
      groupBoxImageCount.Name = "groupBoxImageCount";
      groupBoxImageCount.Size = new Size(155, 72);
      groupBoxImageCount.TabIndex = 4;
      groupBoxImageCount.TabStop = false;
      groupBoxImageCount.Text = "number of buffered images";
      //
      // textBoxBufferedImageCount
      //
      textBoxBufferedImageCount.Location = new Point(33, 29);
      textBoxBufferedImageCount.Name = "textBoxBufferedImageCount";
      textBoxBufferedImageCount.ReadOnly = true;
      textBoxBufferedImageCount.Size = new Size(78, 20);
      textBoxBufferedImageCount.TabIndex = 55;
      textBoxBufferedImageCount.TabStop = false;
      //
      // buttonTransferNow
      //
      buttonTransferNow.Enabled = false;
      buttonTransferNow.ImageAlign = ContentAlignment.MiddleLeft;
      buttonTransferNow.Location = new Point(309, 209);
      buttonTransferNow.Name = "buttonTransferNow";
      buttonTransferNow.Size = new Size(139, 23);
      buttonTransferNow.TabIndex = 3;
      buttonTransferNow.Text = "Transfer Now";
      buttonTransferNow.UseVisualStyleBackColor = true;
      buttonTransferNow.Click += new EventHandler(buttonTransferNow_Click);
      //
      // groupBoxFilenameFormat
      //
      groupBoxFilenameFormat.Controls.Add(textBoxFileFormatExample);
      groupBoxFilenameFormat.Controls.Add(comboBoxFormat);
      groupBoxFilenameFormat.Controls.Add(textBoxPrefix);
      groupBoxFilenameFormat.Controls.Add(labelExample);
      groupBoxFilenameFormat.Controls.Add(labelFormat);
      groupBoxFilenameFormat.Controls.Add(labelPrefix);
      groupBoxFilenameFormat.ForeColor = SystemColors.ControlText;
      groupBoxFilenameFormat.Location = new Point(0, 101);
      groupBoxFilenameFormat.Name = "groupBoxFilenameFormat";
      groupBoxFilenameFormat.Size = new Size(295, 130);
      groupBoxFilenameFormat.TabIndex = 2;
      groupBoxFilenameFormat.TabStop = false;
      groupBoxFilenameFormat.Text = "Filename Format";
      //
      // textBoxFileFormatExample
      //
      textBoxFileFormatExample.Location = new Point(106, 93);
      textBoxFileFormatExample.Name = "textBoxFileFormatExample";
      textBoxFileFormatExample.ReadOnly = true;
      textBoxFileFormatExample.Size = new Size(175, 20);
      textBoxFileFormatExample.TabIndex = 8;
      textBoxFileFormatExample.TabStop = false;
      //
      // comboBoxFormat
      //
      comboBoxFormat.DropDownStyle = ComboBoxStyle.DropDownList;
      comboBoxFormat.FormattingEnabled = true;
      comboBoxFormat.Items.AddRange(new object[] { "[index]", "[datetime]" });
      comboBoxFormat.Location = new Point(106, 61);
      comboBoxFormat.Name = "comboBoxFormat";
      comboBoxFormat.Size = new Size(162, 21);
      comboBoxFormat.TabIndex = 7;
      comboBoxFormat.SelectedIndexChanged += new EventHandler(comboBoxFormat_SelectedIndexChanged);
      //
      // textBoxPrefix
      //
      textBoxPrefix.Location = new Point(106, 29);
      textBoxPrefix.MaxLength = 127;
      textBoxPrefix.Name = "textBoxPrefix";
      textBoxPrefix.Size = new Size(175, 20);
      textBoxPrefix.TabIndex = 6;
      textBoxPrefix.Text = "Image";
      textBoxPrefix.TextChanged += new EventHandler(textBoxPrefix_TextChanged);
      textBoxPrefix.KeyPress += new KeyPressEventHandler(textBoxPrefix_KeyPress);
      //
      // labelExample
      //
      labelExample.AutoSize = true;
      labelExample.Location = new Point(30, 96);
      labelExample.Name = "labelExample";
      labelExample.Size = new Size(35, 13);
      labelExample.TabIndex = 4;
      labelExample.Text = "label1";
      //
      // labelFormat
      //
      labelFormat.AutoSize = true;
      labelFormat.Location = new Point(30, 64);
      labelFormat.Name = "labelFormat";
      labelFormat.Size = new Size(35, 13);
      labelFormat.TabIndex = 5;
      labelFormat.Text = "label2";
      //
      // labelPrefix
      //
      labelPrefix.AutoSize = true;
      labelPrefix.Location = new Point(30, 32);
      labelPrefix.Name = "labelPrefix";
      labelPrefix.Size = new Size(35, 13);
      labelPrefix.TabIndex = 4;
      labelPrefix.Text = "label1";
      //
      // groupBoxTransferFolder
      //
      groupBoxTransferFolder.Controls.Add(buttonClearTransferFolder);
      groupBoxTransferFolder.Controls.Add(buttonSelectTransferFolder);
      groupBoxTransferFolder.Controls.Add(textBoxImageCount);
      groupBoxTransferFolder.Controls.Add(comboBoxTransferFolderList);
      groupBoxTransferFolder.Controls.Add(labelImageCount);
      groupBoxTransferFolder.Dock = DockStyle.Top;
      groupBoxTransferFolder.ForeColor = SystemColors.ControlText;
      groupBoxTransferFolder.Location = new Point(0, 0);
      groupBoxTransferFolder.Name = "groupBoxTransferFolder";
      groupBoxTransferFolder.Size = new Size(457, 92);
      groupBoxTransferFolder.TabIndex = 1;
      groupBoxTransferFolder.TabStop = false;
      groupBoxTransferFolder.Text = "Transfer Folder";
      //
      // buttonClearTransferFolder
      //
      buttonClearTransferFolder.AutoSize = true;
      buttonClearTransferFolder.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      buttonClearTransferFolder.Enabled = false;
      buttonClearTransferFolder.Location = new Point(225, 52);
      buttonClearTransferFolder.MinimumSize = new Size(126, 0);
      buttonClearTransferFolder.Name = "buttonClearTransferFolder";
      buttonClearTransferFolder.Size = new Size(126, 23);
      buttonClearTransferFolder.TabIndex = 48;
      buttonClearTransferFolder.Text = "Clear Transfer Folder";
      buttonClearTransferFolder.UseVisualStyleBackColor = true;
      buttonClearTransferFolder.Click += new EventHandler(buttonClearTransferFolder_Click);
      //
      // buttonSelectTransferFolder
      //
      buttonSelectTransferFolder.Location = new Point(357, 18);
      buttonSelectTransferFolder.Name = "buttonSelectTransferFolder";
      buttonSelectTransferFolder.Size = new Size(86, 23);
      buttonSelectTransferFolder.TabIndex = 47;
      buttonSelectTransferFolder.Text = "Select";
      buttonSelectTransferFolder.UseVisualStyleBackColor = true;
      buttonSelectTransferFolder.Click += new EventHandler(buttonSelectTransferFolder_Click);
      //
      // textBoxImageCount
      //
      textBoxImageCount.Location = new Point(133, 53);
      textBoxImageCount.Name = "textBoxImageCount";
      textBoxImageCount.ReadOnly = true;
      textBoxImageCount.Size = new Size(70, 20);
      textBoxImageCount.TabIndex = 46;
      textBoxImageCount.TabStop = false;
      //
      // comboBoxTransferFolderList
      //
      comboBoxTransferFolderList.AllowDrop = true;
      comboBoxTransferFolderList.DropDownHeight = 120;
      comboBoxTransferFolderList.FormattingEnabled = true;
      comboBoxTransferFolderList.IntegralHeight = false;
      comboBoxTransferFolderList.Location = new Point(16, 19);
      comboBoxTransferFolderList.Name = "comboBoxTransferFolderList";
      comboBoxTransferFolderList.Size = new Size(335, 21);
      comboBoxTransferFolderList.TabIndex = 45;
      comboBoxTransferFolderList.Validating += new CancelEventHandler(comboBoxTransferFolderList_Validating);
      comboBoxTransferFolderList.SelectionChangeCommitted += new EventHandler(comboBoxTransferFolderList_SelectionChangeCommitted);
      comboBoxTransferFolderList.DragDrop += new DragEventHandler(comboBoxTransferFolderList_DragDrop);
      comboBoxTransferFolderList.DragEnter += new DragEventHandler(comboBoxTransferFolderList_DragEnter);
      comboBoxTransferFolderList.KeyPress += new KeyPressEventHandler(comboBoxTransferFolderList_KeyPress);
      comboBoxTransferFolderList.DropDown += new EventHandler(comboBoxTransferFolderList_DropDown);
      comboBoxTransferFolderList.TextChanged += new EventHandler(comboBoxTransferFolderList_TextChanged);
      //
      // labelImageCount
      //
      labelImageCount.AutoSize = true;
      labelImageCount.Location = new Point(14, 56);
      labelImageCount.Name = "labelImageCount";
      labelImageCount.Size = new Size(35, 13);
      labelImageCount.TabIndex = 44;
      labelImageCount.Text = "label1";
      //
      // RecordSettings
      //
      Controls.Add(panelBack);
      Name = "RecordSettings";
      Size = new Size(457, 261);
      panelBack.ResumeLayout(false);
      panelRecord.ResumeLayout(false);
      groupBoxImageCount.ResumeLayout(false);
      groupBoxImageCount.PerformLayout();
      groupBoxFilenameFormat.ResumeLayout(false);
      groupBoxFilenameFormat.PerformLayout();
      groupBoxTransferFolder.ResumeLayout(false);
      groupBoxTransferFolder.PerformLayout();
      ResumeLayout(false);
    }

    #endregion

    /// <summary>
    /// Only the controls exist after construction; Init must run before the parameters, the watcher
    /// thread or the file-system watcher are used.
    /// </summary>
    public RecordSettings()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Reloads every visible text from UIResources. The format combo holds localized item strings,
    /// which the parameter maps through Val2ItemLocalized and ItemLocalizedToVal, so it is refilled
    /// for the new language.
    /// </summary>
    public override void SetLanguage()
    {
      Text = UIResources.GetString("ImageRecordPlaybackTabRecord");
      groupBoxTransferFolder.Text = UIResources.GetString("gbTransferFolder");
      labelImageCount.Text = UIResources.GetString("lblImageCount");
      buttonSelectTransferFolder.Text = UIResources.GetString("btnSelectFolder");
      groupBoxFilenameFormat.Text = UIResources.GetString("gbFilenameFormat");
      labelPrefix.Text = UIResources.GetString("lblPrefix");
      labelFormat.Text = UIResources.GetString("lblFormat");
      buttonTransferNow.Text = UIResources.GetString("btnTransferNow");
      buttonClearTransferFolder.Text = UIResources.GetString("btnClearTransferFolder");
      labelExample.Text = UIResources.GetString("lblExample");
      groupBoxImageCount.Text = UIResources.GetString("lblNumBufferedImages");

      // See if the recordFormatParameter stores a preferable value in comboBoxFormat.
      if(recordFormatParameter != null)
        PaneUtils.InitEnumerationCombo(comboBoxFormat, recordFormatParameter);
    }

    /// <summary>
    /// Returns a list of setup parameters used by object.
    /// </summary>
    public ArrayList GetParameters()
    {
      // Contains only the parameters Init actually found, so its length varies with the setup.
      return mContentParameters;
    }

    /// <summary>
    /// Maps the current image-format item text to a file extension. ".bmp" is the result when the
    /// parameter is missing or its item text is neither "bitmap" nor "jpeg".
    /// </summary>
    string ExtensionFromFormat()
    {
      string extension = ".bmp";

      if(imageFormatParameter != null)
      {
        // Val2Items is indexed by the parameter's numeric Value to get the item text compared
        // below.
        string imageFormat = imageFormatParameter.Val2Items[imageFormatParameter.Value].ToString();
        if(imageFormat == "bitmap")
          extension = ".bmp";
        else if(imageFormat == "jpeg")
          extension = ".jpg";
      }

      return extension;
    }

    /// <summary>
    /// Convenience overload for callers that do not need the millisecond part of the timestamp.
    /// </summary>
    void SetFileFormatExample()
    {
      int t = 0;
      SetFileFormatExample(ref t);
    }

    /// <summary>
    /// Returns the greatest five-digit index among names of the form prefix + digits + extension,
    /// ignoring case, or -1 when none match. Example: for prefix "Image" and ".bmp", the names
    /// Image00007.bmp, image00012.BMP and Image3.bmp give 12, because the last has only one digit.
    /// </summary>
    private static int SearchGreatestMatchingFileName(string[] fileNames, string searchedfileNamePrefix, string searchedFileExt)
    {
      int greatestIndex = -1;
      
      // The prefix is regex-escaped so characters such as '.' or '(' in it match literally. The
      // backslash before the extension escapes its leading dot, and the anchors plus GetFileName
      // force a match on the whole file name only.
      string searchString = @"^" + 
        Regex.Escape(searchedfileNamePrefix) +  @"(\d{5})\" + searchedFileExt + @"$";
      Regex regexSearchString = new Regex(searchString, RegexOptions.IgnoreCase); 

      foreach(string fileName in fileNames)
      {
        Match m = regexSearchString.Match(Path.GetFileName(fileName));
        if (m.Success)
        {
          // A successful match has two groups, the whole match and the captured five digits.
          if (m.Groups.Count == 2)
          {
            int test = -1;
            if (Int32.TryParse(m.Groups[1].Value, out test))
            {
              // Values outside the index range, such as 00000, are skipped so they can never
              // become the next index.
              if (test >= imageNameIndexMin && test <= imageNameIndexMax &&
                greatestIndex < test)
              {
                greatestIndex = test;
              }
            }
          }
        }        
      }

      return greatestIndex;
    }

    /// <summary>
    /// The text built here is also the real file name: the arrival handler combines
    /// textBoxFileFormatExample.Text with the folder path. Index 0 gives prefix + five-digit index
    /// + extension, e.g. "Image" with index 42 and JPEG gives Image00042.jpg. Index 1 gives
    /// unpadded date/time fields, e.g. month 3, day 7, 9:05:02 gives
    /// Image_3_7_&lt;year&gt;-9_5_2.bmp. Any other selection, such as -1, leaves the text and
    /// milliseconds unchanged.
    /// </summary>
    void SetFileFormatExample(ref int milliseconds)
    {
      if(comboBoxFormat.SelectedIndex == 0)
      {
        textBoxFileFormatExample.Text = textBoxPrefix.Text + 
          imageNameIndex.ToString("D5") + ExtensionFromFormat();        
        return;
      }

      if(comboBoxFormat.SelectedIndex == 1)
      {
        DateTime dateTime = DateTime.Now;
        textBoxFileFormatExample.Text = textBoxPrefix.Text + "_" + 
          dateTime.Month + "_" + dateTime.Day + "_" + dateTime.Year + "-" + 
          dateTime.Hour + "_" + dateTime.Minute + "_" + dateTime.Second + 
          ExtensionFromFormat();

        // Returned so the caller knows how much of the current second remains when it has to wait
        // for a new timestamp-based name.
        milliseconds = dateTime.Millisecond;
      }
    }

    /// <summary>
    /// Rebuilds the pane's parameter list and table-view nodes from the manager's main setup. It
    /// must run after construction and before the pane is used, because it also starts the watcher
    /// thread and creates the file-system watcher.
    /// </summary>
    public void Init(ManagerBase manager)
    {
      mManager = manager;
      mContentParameters.Clear();
      ClearTableViewNodes();

      AddTableViewNode(new TableViewHeaderNode(this, 1));

      recordPrefixParameter = mManager.SetupContainer.MainSetup.ContentDataObject(recordPrefixPathId)
        as TextParameter;
      if(recordPrefixParameter == null)
      {
        labelPrefix.Visible = textBoxPrefix.Visible = false;
      }
      else
      {
        mContentParameters.Add(recordPrefixParameter);
        AddTableViewNode(new TableViewTextNode(labelPrefix, recordPrefixParameter));
        labelPrefix.Visible = textBoxPrefix.Visible = true;
        // A positive parameter length replaces the designer's MaxLength of 127; zero keeps the
        // designer value.
        if(recordPrefixParameter.Length > 0)
          textBoxPrefix.MaxLength = recordPrefixParameter.Length;
        recordPrefixParameter.ValueChanged += new ParameterValueChangedHandler(recordPrefixParameter_ValueChanged);
      }

      recordFormatParameter = mManager.SetupContainer.MainSetup.ContentDataObject(recordFormatPathId)
        as EnumerationParameter;
      if(recordFormatParameter == null)
      {
        labelFormat.Visible = comboBoxFormat.Visible = false;
      }
      else
      {
        mContentParameters.Add(recordFormatParameter);
        AddTableViewNode(new TableViewEnumerationNode(labelFormat, recordFormatParameter));
        labelFormat.Visible = comboBoxFormat.Visible = true;
        PaneUtils.InitEnumerationCombo(comboBoxFormat, recordFormatParameter);
        recordFormatParameter.ValueChanged += new ParameterValueChangedHandler(recordFormatParameter_ValueChanged);
      }

      deleteAfterTransferParameter = mManager.SetupContainer.MainSetup.ContentDataObject(deleteAfterTransferPathId)
        as BooleanParameter;
      if(deleteAfterTransferParameter != null)
        mContentParameters.Add(deleteAfterTransferParameter);

      imageFormatParameter = mManager.SetupContainer.MainSetup.ContentDataObject(imageFormatPathId)
        as EnumerationParameter;
      if(imageFormatParameter != null)
      {
        mContentParameters.Add(imageFormatParameter);
        imageFormatParameter.ValueChanged += new ParameterValueChangedHandler(imageFormatParameter_ValueChanged);
      }

      triggerTypeParameter = mManager.SetupContainer.MainSetup.ContentDataObject(triggerTypePathId) as
        EnumerationParameter;
      if(triggerTypeParameter != null)
        mContentParameters.Add(triggerTypeParameter);

      allowBufferOverwriteParameter = mManager.SetupContainer.MainSetup.ContentDataObject(allowBufferOverwritePathId)
        as BooleanParameter;
      if(allowBufferOverwriteParameter != null)
        mContentParameters.Add(allowBufferOverwriteParameter);

      // The images produced by a Transfer Now worker reach this pane through this event, one call
      // per image.
      mManager.BufferedImageArrived += new Cognex.GalnoRia.DataMan.DataObjects.BufferedImageHandler(mManager_BufferedImageArrived);
      SetFileFormatExample();
      SetTransferNowEnable();

      // The thread loops only while mManager is non-null, so it has to start after mManager is
      // assigned above. UnInit clears mManager and signals the event to end it.
      updateFileListDelegate = new UpdateFileListHandler(updateFileList);
      doProcessFileSystemWatcherEvents = new AutoResetEvent(false);
      Thread threadPlaybackControl = new Thread(
        new ThreadStart(ProcessFileSystemWatcherEventsThread));
      threadPlaybackControl.IsBackground = true;
      threadPlaybackControl.Name = "FileSystemWatcher Record";
      threadPlaybackControl.Start();

      // Created without a path before any folder is inserted below, because selecting a folder
      // leads to RefreshGuiAfterTransferFolderChange, which reads and sets this watcher. Raising
      // events is only enabled there, once a folder exists.
      fileSystemWatcher = new FileSystemWatcher();
      fileSystemWatcher.IncludeSubdirectories = false;
      fileSystemWatcher.Created += new FileSystemEventHandler(fileSystemWatcher_Created_Deleted_Renamed);
      fileSystemWatcher.Deleted += new FileSystemEventHandler(fileSystemWatcher_Created_Deleted_Renamed);
      fileSystemWatcher.Renamed += new RenamedEventHandler(fileSystemWatcher_Created_Deleted_Renamed);

      // When not initialialized from MRU ...
      if(comboBoxTransferFolderList.Items.Count == 0)
        insertFolderInTransferFolderList(Environment.GetFolderPath(Environment.SpecialFolder.Personal));

      SubscribeDependentParams();
    }

    /// <summary>
    /// Reverses Init. A transfer still running is routed through the Failed handler, so the
    /// overwrite flag, the button state and the folder count are restored before the worker and
    /// dialog events are detached.
    /// </summary>
    public void UnInit(SetupTree setup, ManagerBase manager)
    {
      if(mManager != null)
        mManager.BufferedImageArrived -=
          new Cognex.GalnoRia.DataMan.DataObjects.BufferedImageHandler(mManager_BufferedImageArrived);

      if(recordPrefixParameter != null)
        recordPrefixParameter.ValueChanged -= new ParameterValueChangedHandler(
          recordPrefixParameter_ValueChanged);
      if(recordFormatParameter != null)
        recordFormatParameter.ValueChanged -= new ParameterValueChangedHandler(
          recordFormatParameter_ValueChanged);
      if(imageFormatParameter != null)
        imageFormatParameter.ValueChanged -= new ParameterValueChangedHandler(
          imageFormatParameter_ValueChanged);
      if(bufferedImagesWorker != null)
      {
        bufferedImagesWorker_Failed(this,
          new TaskMessageArgs("UnInit occured before worker completed or failed"));
        UnsubscribeBufferedImageWorkerEvents();
        progressDialog.Cancelled -= new EventHandler(progressDialog_Cancelled);
      }
      if(fileSystemWatcher != null)
      {
        fileSystemWatcher.Created -= new FileSystemEventHandler(fileSystemWatcher_Created_Deleted_Renamed);
        fileSystemWatcher.Deleted -= new FileSystemEventHandler(fileSystemWatcher_Created_Deleted_Renamed);
        fileSystemWatcher.Renamed -= new RenamedEventHandler(fileSystemWatcher_Created_Deleted_Renamed);
        fileSystemWatcher = null;
      }

      UnSubscribeDependentParams();

      ClearTableViewNodes();
      mManager = null;

      // Wakes the watcher thread; because mManager is now null it skips processing and leaves its
      // loop.
      doProcessFileSystemWatcherEvents.Set();

      UnInitPaneTabPageBase();
    }

    /// <summary>
    /// Requires bufferedImagesWorker to be non-null. Every handler that calls it checks this first
    /// or runs only as one of the worker's own events.
    /// </summary>
    private void UnsubscribeBufferedImageWorkerEvents()
    {
      bufferedImagesWorker.Completed -= new EventHandler(bufferedImagesWorker_Completed);
      bufferedImagesWorker.ProgressChanged -= new ProgressReportHandler(bufferedImagesWorker_ProgressChanged);
      bufferedImagesWorker.Failed -= new TaskMessageHandler(bufferedImagesWorker_Failed);
      bufferedImagesWorker.Cancelled -= new EventHandler(bufferedImagesWorker_Cancelled);
    }

    #region Public properties

    /// <summary>
    /// Reads the value back from the read-only text box: empty text gives 0. Setting it also
    /// re-evaluates whether Transfer Now can be enabled.
    /// </summary>
    public int BufferedImageCount
    {
      get { return textBoxBufferedImageCount.Text.Length > 0 ? Int32.Parse(textBoxBufferedImageCount.Text) : 0; }
      set
      {
        textBoxBufferedImageCount.Text = value.ToString();
        SetTransferNowEnable();
      }
    }
    /// <summary>
    /// Write-only. A null list is ignored and leaves the button's current image in place.
    /// </summary>
    public ImageList RecordImageList
    {
      set
      {
        if(value != null)
        {
          buttonTransferNow.ImageList = value;
          buttonTransferNow.ImageIndex = 17;
        }
      }
    }

    /// <summary>
    /// Returns a copy of the folder list in display order; insertFolderInTransferFolderList keeps
    /// the most recent folder first. The setter appends the given folders without selecting or
    /// de-duplicating them.
    /// </summary>
    public List<string> MRU
    {
      get
      {
        string[] items = new string[comboBoxTransferFolderList.Items.Count];
        comboBoxTransferFolderList.Items.CopyTo(items, 0);
        return new List<string>(items);
      }
      set
      {
        if(value != null)
          comboBoxTransferFolderList.Items.AddRange(value.ToArray());
      }
    }

    #endregion

    #region ICuttable implementation
    [
    Browsable(false),
    ReadOnly(true),
    Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")
    ]            
    public override void Cut()
    {
      // Acts only while the pane is visible and only on the focused control that has a selection.
      // The combo's editable text is cut by hand: the selection is removed from Text and the caret
      // is put back where the selection began.
      if(!Visible)
        return;

      if(comboBoxTransferFolderList.SelectionLength > 0 && comboBoxTransferFolderList.Focused == true)
      {
        Clipboard.SetDataObject(comboBoxTransferFolderList.SelectedText, true);
        int cursorPosition = comboBoxTransferFolderList.SelectionStart;
        string text = comboBoxTransferFolderList.Text.Remove(cursorPosition, comboBoxTransferFolderList.SelectionLength);
        comboBoxTransferFolderList.Text = text;
        comboBoxTransferFolderList.SelectionStart = cursorPosition;
      }
      if(textBoxPrefix.SelectionLength > 0 && textBoxPrefix.Focused == true)
      {
        textBoxPrefix.Cut();
      }
    }
    #endregion
    #region ICopyable implementation
    [
    Browsable(false),
    ReadOnly(true),
    Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")
    ]            
    public override void Copy()
    {
      // For the format combo the whole displayed text is copied, not just the selection. The other
      // controls use their own Copy.
      if(!Visible)
        return;

      if(comboBoxTransferFolderList.SelectionLength > 0 && comboBoxTransferFolderList.Focused == true)
      {
        Clipboard.SetDataObject(comboBoxTransferFolderList.SelectedText, true);
      }
      if(textBoxImageCount.SelectionLength > 0 && textBoxImageCount.Focused == true)
      {
        textBoxImageCount.Copy();
      }
      if(textBoxPrefix.SelectionLength > 0 && textBoxPrefix.Focused == true)
      {
        textBoxPrefix.Copy();
      }
      if(comboBoxFormat.SelectionLength > 0 && comboBoxFormat.Focused == true)
      {
        Clipboard.SetDataObject(comboBoxFormat.Text, true);
      }
      if(textBoxFileFormatExample.SelectionLength > 0 && textBoxFileFormatExample.Focused == true)
      {
        textBoxFileFormatExample.Copy();
      }
      if(textBoxBufferedImageCount.SelectionLength > 0 && textBoxBufferedImageCount.Focused == true)
      {
        textBoxBufferedImageCount.Copy();
      }
    }
    #endregion
    #region IPastable implementation
    [
    Browsable(false),
    ReadOnly(true),
    Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")
    ]            
    public override void Paste()
    {
      if(!Visible)
        return;

      // Only text data is pasted. In the folder combo the selection is replaced and the caret
      // placed after the inserted text. Example: in "C:\abc" with the caret at 3 and nothing
      // selected, pasting "xy" gives "C:\xyabc" with the caret at 5.
      if(Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
      {
        if(comboBoxTransferFolderList.Focused == true)
        {
          string text = Clipboard.GetDataObject().GetData(DataFormats.Text) as string;
          if(text != null)
          {
            int cursorPosition = comboBoxTransferFolderList.SelectionStart;
            string changedText = comboBoxTransferFolderList.Text.Remove(cursorPosition, comboBoxTransferFolderList.SelectionLength);
            changedText = changedText.Insert(comboBoxTransferFolderList.SelectionStart, text);
            comboBoxTransferFolderList.Text = changedText;
            comboBoxTransferFolderList.SelectionStart = cursorPosition + text.Length;
          }
        }
        if(textBoxPrefix.Focused == true)
          textBoxPrefix.Paste();
      }
    }
    #endregion

    #region edit parameters
    /// <summary>
    /// Keeps the prefix box in step when the parameter changes elsewhere. Setting the text raises
    /// textBoxPrefix_TextChanged, which writes the same value back and refreshes the example.
    /// </summary>
    void recordPrefixParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      textBoxPrefix.Text = recordPrefixParameter.ValueString;
    }

    /// <summary>
    /// Selects the localized item for the new value; the combo's SelectedIndexChanged handler then
    /// writes the value back and refreshes the example.
    /// </summary>
    void recordFormatParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      comboBoxFormat.SelectedItem =
        recordFormatParameter.Val2ItemLocalized[recordFormatParameter.Value];
    }
    /// <summary>
    /// Only the extension part of the example depends on the image format.
    /// </summary>
    void imageFormatParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      SetFileFormatExample();
    }
    #endregion

    #region delegates and events

    internal event EventHandler ReadBufferedImageCount;
    internal event EventHandler PlaybackStop;
    internal event EventHandler TransferNowStart;
    internal event EventHandler TransferNowStop;

    private void OnReadBufferedImageCount()
    {
      if(ReadBufferedImageCount != null)
        ReadBufferedImageCount(this, EventArgs.Empty);
    }
    private void OnPlaybackStop()
    {
      if(PlaybackStop != null)
        PlaybackStop(this, EventArgs.Empty);
    }
    private void OnTransferNowStart()
    {
      if(TransferNowStart != null)
        TransferNowStart(this, EventArgs.Empty);
    }
    private void OnTransferNowStop()
    {
      if(TransferNowStop != null)
        TransferNowStop(this, EventArgs.Empty);
    }
    #endregion

    /// <summary>
    /// Transfer Now needs buffered images, an existing and writable selected folder, and no
    /// transfer in progress. Every handler that changes one of these calls this afterwards.
    /// </summary>
    private void SetTransferNowEnable()
    {
      buttonTransferNow.Enabled =
        BufferedImageCount > 0 &&
        currentFolderExists &&
        currentFolderWritable &&
        !imageDownloadActive;
    }

    /// <summary>
    /// Re-evaluates the Show and State expressions of the prefix and format parameters to set the
    /// visibility and enabled state of their label and input. It does nothing once UnInit has
    /// cleared mManager.
    /// </summary>
    protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
    {
      if(mManager == null)
        return;

      if(recordPrefixParameter != null)
      {
        labelPrefix.Visible = textBoxPrefix.Visible =
          mManager.EvaluateExpression(recordPrefixParameter.Show, recordPrefixParameter);
        labelPrefix.Enabled = textBoxPrefix.Enabled =
          mManager.EvaluateExpression(recordPrefixParameter.State, recordPrefixParameter);
      }
      if(recordFormatParameter != null)
      {
        labelFormat.Visible = comboBoxFormat.Visible =
          mManager.EvaluateExpression(recordFormatParameter.Show, recordFormatParameter);
        labelFormat.Enabled = comboBoxFormat.Enabled =
          mManager.EvaluateExpression(recordFormatParameter.State, recordFormatParameter);
      }
    }

    /// <summary>
    /// With nothing selected, the handlers that use SelectedItem return early or end in their
    /// exception handling.
    /// </summary>
    public void Clear()
    {
      comboBoxTransferFolderList.SelectedItem = null;
    }

    /// <summary>
    /// Moves or adds the folder to the top of the list, keeps at most ten entries, selects it, and
    /// recomputes the folder flags. Example: [A, B, C] with C inserted becomes [C, A, B]; inserting
    /// A when A is already first changes nothing in the list. The isProcessingTransferFolder flag
    /// makes nested calls return at once, because selecting an item raises further combo events.
    /// </summary>
    private void insertFolderInTransferFolderList(string folderName)
    {
      if(isProcessingTransferFolder == true)
        return;

      try
      {
        isProcessingTransferFolder = true;
        Cursor = System.Windows.Forms.Cursors.WaitCursor;

        if(comboBoxTransferFolderList.Items.Count > 0 && comboBoxTransferFolderList.Items[0].ToString() != folderName)
        {
          if(comboBoxTransferFolderList.Items.Contains(folderName))
            comboBoxTransferFolderList.Items.Remove(folderName);
          comboBoxTransferFolderList.Items.Insert(0, folderName);
          didTextChange = true;
        }
        else
          if(comboBoxTransferFolderList.Items.Count == 0)
          {
            comboBoxTransferFolderList.Items.Add(folderName);
            didTextChange = true;
          }

        // Drops the oldest entry once the list grows past ten.
        if(comboBoxTransferFolderList.Items.Count > 10)
          comboBoxTransferFolderList.Items.RemoveAt(10);

        comboBoxTransferFolderList.SelectedIndex = comboBoxTransferFolderList.Items.IndexOf(folderName);

        currentFolderExists = Directory.Exists(folderName);
        currentFolderWritable = GenericUtils.IsFolderWritable(folderName);
        SetTransferNowEnable();
      }
      finally
      {
         isProcessingTransferFolder = false;
         Cursor = System.Windows.Forms.Cursors.Default;
      }
    }

    /// <summary>
    /// Shows the error message itself, so callers only need to stop when it returns false.
    /// </summary>
    private bool CheckTransferFolderWritable(string folderName)
    {
      if (!GenericUtils.IsFolderWritable(folderName))
      {
        MessageBox.Show(this, UIResources.GetString("errMsgFolderNotWritable"),
          UIResources.GetString("MessageBoxErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
      return true;
    }

    /// <summary>
    /// The browser opens at the currently selected folder. An unwritable choice is rejected before
    /// it can enter the list.
    /// </summary>
    private void buttonSelectTransferFolder_Click (object sender, EventArgs e)
    {
      folderBrowserDialogRecord.SelectedPath = (string)comboBoxTransferFolderList.SelectedItem;
      if(folderBrowserDialogRecord.ShowDialog() == DialogResult.OK)
      {
        if (!CheckTransferFolderWritable(folderBrowserDialogRecord.SelectedPath))
          return;
        insertFolderInTransferFolderList(folderBrowserDialogRecord.SelectedPath);
        buttonSelectTransferFolder.Focus();
      }
    }
    
    //  Check if folderName is valid.
    private bool acceptTransferFolder(string folderName)
    {
      // Empty text is accepted without inserting anything, so clearing the box reports no error.
      if(folderName == string.Empty)
        return true;

      // If folder does not exist ....
      if(Directory.Exists(folderName) == false )
      {
        // message box for the user about the action was required or not
        if (didTextChange) 
        {
          MessageBox.Show(this, UIResources.GetString("FolderDoesNotExist"), 
            UIResources.GetString("gbTransferFolder"), 
            MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        didTextChange = false;

        // A missing folder is also removed from the recent list, so it cannot be chosen again.
        if (comboBoxTransferFolderList.Items.Contains(folderName))
          comboBoxTransferFolderList.Items.Remove(folderName);
        comboBoxTransferFolderList.Focus();
        return false;
      }
      if (!CheckTransferFolderWritable(folderName))
        return false;

      // Update items by position in list.
      int cursorPosition = comboBoxTransferFolderList.SelectionStart;
      insertFolderInTransferFolderList(folderName);
      comboBoxTransferFolderList.SelectionStart = cursorPosition;
      return true;
    }

    // Evaluate DragDrop event argument.
    private void comboBoxTransferFolderList_DragEnter(object sender, DragEventArgs e)
    {
      // Only file-system drops are accepted, and they are shown as a copy.
      if(e.Data.GetDataPresent(DataFormats.FileDrop))
        e.Effect = DragDropEffects.Copy;
      else
        e.Effect = DragDropEffects.None;
    }
    
    //  Handle DragDrop event.
    private void comboBoxTransferFolderList_DragDrop(object sender, DragEventArgs e)
    {
      try
      { 
        // Only the first dropped entry is used. A dropped file stands for its containing folder.
        // Any exception while reading the drop is logged and the list is left as it was.
        Array data = (Array)e.Data.GetData(DataFormats.FileDrop); 
        if(data != null)
        {          
          string str = data.GetValue(0).ToString();
          if(!Directory.Exists(str))
            str = Path.GetDirectoryName(str);
          if(str.Length > 0)
          {
            insertFolderInTransferFolderList(str);
            comboBoxTransferFolderList.Focus();
          }
        }
      }
      catch(Exception er)
      {
        Debug.print(this, 3, er);
      }
    }

    // Update button state.
    private void comboBoxTransferFolderList_TextChanged(object sender, EventArgs e)
    {
      // Runs for every keystroke and every selection, so partly typed paths are counted too. Empty
      // text is treated as a missing folder.
      string currentFolderName = comboBoxTransferFolderList.Text;
      RefreshGuiAfterTransferFolderChange(currentFolderName);
      currentFolderExists = currentFolderName.Length > 0 ?
        Directory.Exists(currentFolderName) : false;
      currentFolderWritable = GenericUtils.IsFolderWritable(currentFolderName);
      SetTransferNowEnable();
      didTextChange = true;
    }
    
    /// <summary>
    /// Marks the text as changed so that picking a folder that no longer exists still shows the
    /// error in acceptTransferFolder.
    /// </summary>
    private void comboBoxTransferFolderList_SelectionChangeCommitted(object sender, EventArgs e)
    {
      object selectedItem = comboBoxTransferFolderList.SelectedItem;
      //  Should not be null in this context.
      if(selectedItem == null)
        return;

      didTextChange = true;
      acceptTransferFolder(selectedItem.ToString());
      comboBoxTransferFolderList.Focus();
    }

    /// <summary>
    /// Characters invalid in paths are swallowed with a beep, except control characters 1 to 31,
    /// which must pass so keyboard shortcuts still work. Enter (13) is one of those, so it reaches
    /// the check below, which accepts the typed folder and consumes the key.
    /// </summary>
    private void comboBoxTransferFolderList_KeyPress(object sender, KeyPressEventArgs e)
    {
      foreach(char ch in Path.GetInvalidPathChars())
        if(ch == e.KeyChar)
        {
          //Suppress all characters but Control-C (Copy) and Control-Y (Cut).
          if(e.KeyChar < 1 || e.KeyChar > 31)
          {
            e.Handled = true;
            System.Media.SystemSounds.Beep.Play();
          }
        }

      if(e.KeyChar == '\r')
      {
        acceptTransferFolder(comboBoxTransferFolderList.Text);
        comboBoxTransferFolderList.Focus();
        e.Handled = true;
      }
      // Any key that was not swallowed counts as an edit for the does-not-exist message.
      if (!e.Handled)
      {
        didTextChange = true;
      }
    }

    // Adapt width of dropdown list to max width of list items.
    private void comboBoxTransferFolderList_DropDown(object sender, EventArgs e)
    {
      // Widens the drop-down to fit the widest folder path, adding room for the scrollbar when
      // there are more items than MaxDropDownItems. The width is never made smaller than its
      // current value.
      ComboBox cb = (ComboBox)sender;
      int width = cb.DropDownWidth;
      Graphics g = cb.CreateGraphics();
      Font font = cb.Font;

      int vertScrollBarWidth = (cb.Items.Count > cb.MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0;

      int newWidth;

      foreach(string s in ((ComboBox)sender).Items)
      {
        newWidth = (int)g.MeasureString(s, font).Width + vertScrollBarWidth;
        if(width < newWidth)
        {
          width = newWidth;
        }
      }
      cb.DropDownWidth = width;
    }

    /// <summary>
    /// Skipped while the Select button has focus, so a half-typed path does not raise an error
    /// while the user opens the folder browser. e.Cancel is never set, so focus can always leave.
    /// </summary>
    private void comboBoxTransferFolderList_Validating(object sender, CancelEventArgs e)
    {
      if(!buttonSelectTransferFolder.Focused)
        acceptTransferFolder(comboBoxTransferFolderList.Text);
    }
    /// <summary>
    /// Runs on the UI thread through Invoke from the watcher thread. Changes are ignored while a
    /// transfer is running; bufferedImagesWorkerFinished recounts once the transfer ends.
    /// Exceptions, for example when nothing is selected, are only logged.
    /// </summary>
    private void updateFileList(FileSystemEventArgs e)
    {
      try
      {
        if((e.ChangeType & (WatcherChangeTypes.Created | WatcherChangeTypes.Deleted | 
          WatcherChangeTypes.Renamed)) != 0 && !imageDownloadActive)
        {
          RefreshGuiAfterTransferFolderChange(comboBoxTransferFolderList.SelectedItem.ToString());
        }
      }
      catch(Exception exc)
      {
        Debug.print(this, 3, exc);
      }        
    } // triggers calls to updateFileList from the main thread    

    /// <summary>
    /// Sleeps on the event until a watcher callback or UnInit signals it. It then drains the queue,
    /// taking each entry under the lock, and hands each one to the UI thread with a blocking
    /// Invoke.
    /// </summary>
    private void ProcessFileSystemWatcherEventsThread()
    {
      FileSystemEventArgs e = null;
      while(mManager != null)
      {
        if(doProcessFileSystemWatcherEvents.WaitOne())
        {
          if(mManager != null)
          {
            doProcessFileSystemWatcherEvents.Reset();
            while(FileSystemWatcherEvents.Count > 0)
            {
              lock(FileSystemWatcherEvents)
              {
                e = FileSystemWatcherEvents.Dequeue();
              }
              textBoxImageCount.Invoke(updateFileListDelegate, new object[] { e });
            }
          }
        }
      }
    }

    /// <summary>
    /// Extension test that ignores case. Only .jpg and .bmp count, so changes to other files, such
    /// as .svg companions, do not trigger a refresh.
    /// </summary>
    private bool IsImageFile(string fileName)
    {
      string ext = Path.GetExtension(fileName);
      return (String.Compare(ext, ".jpg", true) == 0) || (String.Compare(ext, ".bmp", true) == 0);
    }

    /// <summary>
    /// Called on watcher threads. A rename counts when either the old or the new name is an image.
    /// Only image changes are queued, and the event is signalled to wake the processing thread.
    /// </summary>
    private void fileSystemWatcher_Created_Deleted_Renamed(object sender, FileSystemEventArgs e)
    {
      bool filesChanged = false;

      if((e.ChangeType & (WatcherChangeTypes.Created | WatcherChangeTypes.Deleted | WatcherChangeTypes.Renamed)) != 0)
      {        
        RenamedEventArgs renamedEventArgs = e as RenamedEventArgs;
        if(renamedEventArgs != null)
          filesChanged = IsImageFile(renamedEventArgs.OldName) || IsImageFile(renamedEventArgs.Name);
        else
          filesChanged = IsImageFile(e.Name);  

        if(filesChanged)
        {
          lock(FileSystemWatcherEvents)
          {
            FileSystemWatcherEvents.Enqueue(e);
          }
          doProcessFileSystemWatcherEvents.Set();
        }      
      } 
    }

    /// <summary>
    /// Asks for confirmation only when .bmp or .jpg files are present, then stops playback and
    /// deletes each image together with its .svg file of the same name. A deletion that fails is
    /// logged and skipped so the rest continue. The folder is recounted in every case, even when
    /// nothing was deleted.
    /// </summary>
    private void buttonClearTransferFolder_Click(object sender, EventArgs e)
    {
      try
      {
        string folderName = comboBoxTransferFolderList.SelectedItem.ToString();
        if(Directory.Exists(folderName))
        {
          string[] bmpFiles = Directory.GetFileSystemEntries(folderName, "*.bmp");
          string[] jpgFiles = Directory.GetFileSystemEntries(folderName, "*.jpg");

          if(bmpFiles.Length + jpgFiles.Length > 0 &&
            MessageBox.Show(this, UIResources.GetString("DeleteImagesFromRecordFolderConfirmation"),
            UIResources.GetString("MessageBoxCaptionQuestion"), 
            MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            return;

          OnPlaybackStop();
          Cursor = System.Windows.Forms.Cursors.WaitCursor;
          foreach(string file in bmpFiles)
          {
            if(File.Exists(file))
              try
              {
                File.Delete(file);
              }
              catch(Exception er)
              {
                Debug.print(this, 1, er);
              }
            // Same base name with the extension replaced, e.g. Image00001.bmp gives
            // Image00001.svg.
            string svgFile = Path.ChangeExtension(file, "svg");
            if(File.Exists(svgFile))
              try
              {
                File.Delete(svgFile);
              }
              catch(Exception er)
              {
                Debug.print(this, 1, er);
              }
          }
          foreach(string file in jpgFiles)
          {
            if(File.Exists(file))
              try
              {
                File.Delete(file);
              }
              catch(Exception er)
              {
                Debug.print(this, 1, er);
              }
            string svgFile = Path.ChangeExtension(file, "svg");
            if(File.Exists(svgFile))
              try
              {
                File.Delete(svgFile);
              }
              catch(Exception er)
              {
                Debug.print(this, 1, er);
              }
          }
        }
        RefreshGuiAfterTransferFolderChange(folderName);
      }
      finally
      {
        Cursor = System.Windows.Forms.Cursors.Default;
      }
    }

    /// <summary>
    /// Starts saving the device's buffered images into the selected folder. It does nothing when
    /// there is no status or statistics container or no buffered image. Otherwise it shows the
    /// progress dialog modally until a worker handler hides it or the user closes it.
    /// </summary>
    private void buttonTransferNow_Click(object sender, EventArgs e)
    {
      // Prevent buffer overwrite during the transfer in trigger modes 1 and 4.
      if(triggerTypeParameter != null)
      {
        // didChangeAllowBufferOverwrite records whether this click switched overwriting off, so
        // that bufferedImagesWorkerFinished switches it back on only in that case.
        if((triggerTypeParameter.Value == 1 || triggerTypeParameter.Value == 4) && 
          allowBufferOverwriteParameter != null && allowBufferOverwriteParameter.Value)
        {
          didChangeAllowBufferOverwrite = true;
          allowBufferOverwriteParameter.Value = false;                                  
        }
        else
        {
          didChangeAllowBufferOverwrite = false;
        }        
      }
      else
      {
        didChangeAllowBufferOverwrite = false;        
      }
      // Refreshes the setup status before the buffered slots are read from its Statistics below.
      mManager.UpdateSetupStatus();

      ImageSlot[] bufferedImages;
      // Synchronize setup container access between main thread and worker event handlers to prevent NullPointerExceptions.
      lock(generalLock)
      {
        if(mManager.SetupContainer.StatusContainer == null ||
            mManager.SetupContainer.StatusContainer.Statistics == null)
          return;

        bufferedImages = (ImageSlot[])mManager.SetupContainer.StatusContainer.Statistics.ToArray();
        if(bufferedImages.Length > 0)
        {
          // Disables Transfer Now and suppresses watcher-driven refreshes until
          // bufferedImagesWorkerFinished clears it.
          imageDownloadActive = true;
          SetTransferNowEnable();
          bufferedImagesWorker = mManager.GetBufferedImagesWorker(bufferedImages);
          bufferedImagesWorker.Completed += new EventHandler(bufferedImagesWorker_Completed);
          bufferedImagesWorker.ProgressChanged += new ProgressReportHandler(bufferedImagesWorker_ProgressChanged);
          bufferedImagesWorker.Failed += new TaskMessageHandler(bufferedImagesWorker_Failed);
          bufferedImagesWorker.Cancelled += new EventHandler(bufferedImagesWorker_Cancelled);

          progressDialog.SupportsCancelling = true;
          progressDialog.Text = UIResources.GetString("ProgressDialogCaptionSaveBuffered");
          progressDialog.ResetControls();
          progressDialog.SetButtonState(true, UIResources.GetString("ProgressBarCancelButtonCancelText"));
          progressDialog.Cancelled += new EventHandler(progressDialog_Cancelled);
          // Reset for every transfer, because the arrival handler's wait loops and the Cancel
          // handler both test it.
          progressDialogCancelled = false;
          OnTransferNowStart();
          bufferedImagesWorker.StartWorker();
          //  There is no known guarantue that the worker will send any progress, hence, tell the progress window 
          //  right after starting the worker thread.
          progressDialog.ShowDialog();
        }
      }
    }

    /// <summary>
    /// Names and saves one image delivered by the worker. For "[index]" the index is raised until
    /// no file has that name. For "[datetime]" it waits, in 50 ms steps, until the second changes
    /// and then rebuilds the name. Example: at 730 ms the loop sleeps while the elapsed total is
    /// below 270, six times or 300 ms, which lands in the next second. A failure is recorded in
    /// SaveInfo with the one-based image number 1 + e.Num.
    /// </summary>
    void mManager_BufferedImageArrived(object sender, BufferedImageEventArgs e)
    {
      try
      {
        // Lets the UI process pending messages, including the progress dialog's Cancel button,
        // which sets progressDialogCancelled and stops the loops below.
        Application.DoEvents();
        object selectedItem = comboBoxTransferFolderList.SelectedItem;
        if(selectedItem == null)
          return;

        int milliSeconds = 0;
        SetFileFormatExample(ref milliSeconds);

        string directoryPath = selectedItem.ToString();
        string imagePath = Path.Combine(directoryPath, textBoxFileFormatExample.Text);

        if(comboBoxFormat.SelectedIndex == 0)
        {
          while(!progressDialogCancelled && File.Exists(imagePath))
          {
            imageNameIndex++;
            SetFileFormatExample();
            imagePath = Path.Combine(directoryPath, textBoxFileFormatExample.Text);
          }
        }
        else if(comboBoxFormat.SelectedIndex == 1)
        {
          while(!progressDialogCancelled && File.Exists(imagePath))
          {
            for(int timeout = 0; !progressDialogCancelled && timeout < 1000 - milliSeconds; timeout += 50)
            {
              Thread.Sleep(50);
              Application.DoEvents();
            }
            SetFileFormatExample(ref milliSeconds);
            imagePath = Path.Combine(directoryPath, textBoxFileFormatExample.Text);
          }
        }

        // The folder may have been removed or made read-only during the transfer, so it is checked
        // again for every image.
        currentFolderExists = Directory.Exists(directoryPath);
        currentFolderWritable = GenericUtils.IsFolderWritable(directoryPath);
        SetTransferNowEnable();

        // When skipped, no error entry is added and NumImagesSaved stays lower; the Completed
        // handler then reports the shortfall.
        if(!progressDialogCancelled && currentFolderExists && currentFolderWritable)
        {
          e.Snapshot.Save(imagePath);
          if (e.Snapshot.SvgData != null)
            e.Snapshot.SvgData.SaveSvg(imagePath);
          e.SaveInfo.NumImagesSaved ++;

          progressDialog.SetFileNameState(imagePath);
          progressDialog.Update();
        }
      }
      catch(Exception er)
      {
        e.SaveInfo.ImagesSaveErrors.Add(
          String.Format(UIResources.GetString("formatErrImageTransfer"), 1 + e.Num, er.Message));
        Debug.print(this, 3, er);
      }
    }

    private void bufferedImagesWorker_ProgressChanged(object sender, TaskProgressArgs e)
    {
      progressDialog.SetProgressState(e.Minimum, e.Maximum, e.Value);
    }

    /// <summary>
    /// Shared clean-up for the Failed, Completed and Cancelled paths. It clears the active flag,
    /// recounts the folder, asks the owner to re-read the buffered count when delete-after-transfer
    /// is on, and restores buffer overwriting only if this pane turned it off.
    /// </summary>
    private void bufferedImagesWorkerFinished()
    {
      imageDownloadActive = false;
      object selectedItem = comboBoxTransferFolderList.SelectedItem;
      if(selectedItem != null)
        RefreshGuiAfterTransferFolderChange(selectedItem.ToString());
      if(deleteAfterTransferParameter != null && deleteAfterTransferParameter.Value)
        OnReadBufferedImageCount();
      if(didChangeAllowBufferOverwrite)
      {
        allowBufferOverwriteParameter.Value = true;                                  
        didChangeAllowBufferOverwrite = false;
      }
      SetTransferNowEnable();
    }
    
    /// <summary>
    /// Unlike Completed, this leaves the dialog open and shows a warning, so the user closes it.
    /// </summary>
    private void bufferedImagesWorker_Failed(object sender, TaskMessageArgs e)
    {
      UnsubscribeBufferedImageWorkerEvents();
      progressDialog.SetWarningState(true, UIResources.GetString("lblSaveBufferedFailed"));
      bufferedImagesWorkerFinished();
    }

    /// <summary>
    /// Hides the dialog first, then reports a shortfall with the collected error details. Example:
    /// 10 buffered and 7 saved gives the not-all-transferred message with 7 and 10; 0 saved gives
    /// the no-images message.
    /// </summary>
    private void bufferedImagesWorker_Completed(object sender, EventArgs e)
    {
      UnsubscribeBufferedImageWorkerEvents();
      OnTransferNowStop();
      progressDialog.Hide();
      bufferedImagesWorkerFinished();

      ManagerBase.BufferedImagesWorker worker = sender as ManagerBase.BufferedImagesWorker;
      if(worker != null && worker.SaveInfo.NumImagesSaved < worker.BufferedImageCount)
      {
        string msgFormat = UIResources.GetString(
          worker.SaveInfo.NumImagesSaved <= 0 ?
          "errMsgFormatNoImagesTransferred" :
          "errMsgFormatNotAllImagesTransferred");
        string msg = String.Format(msgFormat, worker.SaveInfo.NumImagesSaved,
          worker.BufferedImageCount);
        string detail = String.Join("\n", worker.SaveInfo.ImagesSaveErrors.ToArray());
        DetailedErrorDialog.Show(this, msg, detail);
      }
    }

    /// <summary>
    /// Runs when the worker reports cancellation. The flag stops any wait loop still running in the
    /// arrival handler, and the dialog stays open with only a close button left.
    /// </summary>
    private void bufferedImagesWorker_Cancelled(object sender, EventArgs e)
    {
      Debug.print(this, 1, String.Format("Image transfer: bufferedImagesWorker Cancelled, stopping image transfer worker..."));
      progressDialogCancelled = true;
      progressDialog.SetWarningState(true, UIResources.GetString("lblSaveBufferedFailed"));
      progressDialog.AddMessage(UIResources.GetString("ImageTransferCancelled"));
      UnsubscribeBufferedImageWorkerEvents();
      bufferedImagesWorker.Cancel();
      bufferedImagesWorkerFinished();
      progressDialog.SetButtonState(true, null);
      progressDialog.SupportsCancelling = false;
      Debug.print(this, 1, String.Format("Image transfer: bufferedImagesWorker Cancelled, stopping image transfer finished."));
    }
    
    /// <summary>
    /// Only the first press while a worker exists has an effect. It turns the button into OK and
    /// asks the worker to stop; the worker's Cancelled event then completes the clean-up.
    /// </summary>
    private void progressDialog_Cancelled(object sender, EventArgs e)
    {
      Debug.print(this, 1, String.Format("Image transfer: progressDialog.Cancel pressed, stopping image transfer..."));
      if(bufferedImagesWorker != null && !progressDialogCancelled)
      {
        progressDialogCancelled = true;
        progressDialog.AddMessage(UIResources.GetString("CancellingImageTransfer"));
        progressDialog.SetButtonState(false, UIResources.GetString("ProgressBarCancelButtonOkText"));
        bufferedImagesWorker.Cancel();
      }
    }

    /// <summary>
    /// Counts the .bmp and .jpg entries in the folder and sets imageNameIndex one past the greatest
    /// "[index]" name for the current prefix. Example: Image00003.bmp and Image00009.jpg with
    /// prefix "Image" give a count of 2 and a next index of 10. Watcher events are off during the
    /// scan and are turned back on only for an existing folder. Any exception resets the count to 0
    /// and the index to the minimum.
    /// </summary>
    private void RefreshGuiAfterTransferFolderChange(string directoryPath)
    {
      int count = 0;
      try
      {
        fileSystemWatcher.EnableRaisingEvents = false;
        int greatestExistingIndex = -1;

        if (Directory.Exists(directoryPath))
        {
          string[] entries;
          entries = Directory.GetFileSystemEntries(directoryPath, "*.bmp");
          count += entries.Length;
          greatestExistingIndex = SearchGreatestMatchingFileName(entries, textBoxPrefix.Text, ".bmp");
          entries = Directory.GetFileSystemEntries(directoryPath, "*.jpg");
          count += entries.Length;
          greatestExistingIndex = Math.Max(greatestExistingIndex, SearchGreatestMatchingFileName(entries, textBoxPrefix.Text, ".jpg"));

          fileSystemWatcher.Path = directoryPath;
          fileSystemWatcher.EnableRaisingEvents = true;
        }
        // SearchGreatestMatchingFileName returns -1 when nothing matches and never 0, so this test
        // only separates "found" from "none".
        if (greatestExistingIndex > 0)
        {
          imageNameIndex = greatestExistingIndex + 1;
        }
        else
        {
          imageNameIndex = imageNameIndexMin;
        }
      }
      catch
      {
        count = 0;
        imageNameIndex = imageNameIndexMin;
      }

      textBoxImageCount.Text = count.ToString();
      textBoxImageCount.Update();
      buttonClearTransferFolder.Enabled = count > 0;
      SetFileFormatExample();
    }

    //  Suppress all invalid file name characters, except Control-C and Control-Y.
    private void textBoxPrefix_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Keeps the prefix usable as part of a file name; the same control-character exception as in
      // the folder combo applies.
      foreach(char ch in Path.GetInvalidFileNameChars())
        if(ch == e.KeyChar)
        {
          //Suppress all characters but Control-C (Copy) and Control-Y (Cut).
          if(e.KeyChar < 1 || e.KeyChar > 31)
          {
            e.Handled = true;
            System.Media.SystemSounds.Beep.Play();
          }
        }
    }

    /// <summary>
    /// The next index is not recomputed for the new prefix here; name collisions are resolved when
    /// the image is saved.
    /// </summary>
    private void textBoxPrefix_TextChanged(object sender, EventArgs e)
    {
      recordPrefixParameter.Value = textBoxPrefix.Text;
      SetFileFormatExample();
    }

    /// <summary>
    /// Maps the selected localized item back to its numeric value. If the lookup fails, for
    /// instance when nothing is selected, the parameter's default value is used instead.
    /// </summary>
    private void comboBoxFormat_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        recordFormatParameter.Value = (int)recordFormatParameter.ItemLocalizedToVal[comboBoxFormat.SelectedItem];
      }
      catch
      {
        recordFormatParameter.Value = recordFormatParameter.DefaultValue;
      }

      SetFileFormatExample();
    }

    /// <summary>
    /// Signature used to marshal queued watcher events to updateFileList on the UI thread.
    /// </summary>
    delegate void UpdateFileListHandler(FileSystemEventArgs e);
    UpdateFileListHandler updateFileListDelegate;    
    /// <summary>
    /// True only while a transfer started by this pane has switched buffer overwriting off.
    /// </summary>
    bool didChangeAllowBufferOverwrite = false;
    /// <summary>
    /// Created in Init and signalled by watcher callbacks and by UnInit.
    /// </summary>
    AutoResetEvent doProcessFileSystemWatcherEvents;
    /// <summary>
    /// Set by the Cancel button and the worker's Cancelled event; read by the arrival handler's
    /// loops and save check.
    /// </summary>
    bool progressDialogCancelled = false;
    /// <summary>
    /// Assigned per Transfer Now click and left assigned afterwards, so UnInit's non-null check
    /// also sees a worker that has already finished.
    /// </summary>
    ManagerBase.BufferedImagesWorker bufferedImagesWorker = null;
    FileSystemWatcher fileSystemWatcher;

    TextParameter recordPrefixParameter = null;
    EnumerationParameter recordFormatParameter = null;
    BooleanParameter deleteAfterTransferParameter = null;
    EnumerationParameter imageFormatParameter = null;
    EnumerationParameter triggerTypeParameter = null;
    BooleanParameter allowBufferOverwriteParameter = null;

    /// <summary>
    /// These two flags mirror the selected folder's state and feed SetTransferNowEnable. They are
    /// refreshed on text changes, folder insertion and each arriving image.
    /// </summary>
    bool currentFolderExists;
    bool currentFolderWritable;
    /// <summary>
    /// True from the start of Transfer Now until bufferedImagesWorkerFinished runs.
    /// </summary>
    bool imageDownloadActive;

    /// <summary>
    /// Re-entrancy guard for insertFolderInTransferFolderList.
    /// </summary>
    bool isProcessingTransferFolder;
    /// <summary>
    /// Set by edits and selections, and cleared when a does-not-exist message has been handled, so
    /// the message appears once per change.
    /// </summary>
    bool didTextChange;
  }
}
