using System;
using System.Drawing;
using System.IO;
using System.Text;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.UI.Panes;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;

using System.Windows.Forms;
using System.Globalization;


namespace Cognex.GalnoRia.DataMan.UI
{
    /// <summary>
    /// This class implements <see cref="IFileDragSource"></see> interface to allow to drag selected image from the ResultsPane
    /// </summary>
    public class DragSourceReadResultHistory : IFileDragSource
    {
        #region private data members

        /// <summary>
        /// Reference on object which implements all work with the device
        /// </summary>
        private ManagerBase Manager;

        /// <summary>
        /// We need this pointer to Owner for correct invoking and using as parent for opened dialog boxes
        /// </summary>
        private IWin32Window Owner;

        /// <summary>
        /// History control that answers selection queries and serves as the invoke target for
        /// UI-thread work.
        /// </summary>
        private ReadResultHistory ResultHistory;

        private ImageDownloadProgressDialog ImageDragToExplorerProgressDialog = null;

        /// <summary>
        /// Parameters of the current drag, shared between GetParamsForDragSource, the data
        /// providers and the start and finish callbacks.
        /// </summary>
        private ImageDragToExplorerArgs ImageDragToExplorerObject = null;

        #endregion // private data members

        #region Constructor
        public DragSourceReadResultHistory(ManagerBase manager, IWin32Window owner, ReadResultHistory resultHistory)
        {
            Manager = manager;
            Owner = owner;
            ResultHistory = resultHistory;
        }

        /// <summary>
        /// Detaches this source from its manager, owner and history. Any drag callback arriving
        /// after this would dereference null fields.
        /// </summary>
        public void Reset()
        {
            HideProgressDialog();
            Manager = null;
            Owner = null;
            ResultHistory = null;
        }

        #endregion // Constructor

        #region public methods

        /// <summary>
        /// Initiation of Drag And Drop operation with drop target eq to Windows Explorer
        /// </summary>
        /// <param name="allowedDragEffects">Types of file copying allowed</param>
        /// <param name="latestSnapshot">Snapshot to be dragged</param>
        /// <returns>result returned by the drag and drop manager</returns>
        public bool StartImageFileDragToExplorer(DragDropEffects allowedDragEffects, Snapshot latestSnapshot)
        {
            return Manager.DragAndDropManager.StartFileDragToExplorer(allowedDragEffects, latestSnapshot, this);
        }

        /// <summary>
        /// This function returns file name for saving Snapshot selected by user
        /// </summary>
        /// <returns></returns>
        public static string GetSavedImageFileName(ManagerBase manager, Guid imageFormatGuid)
        {
            DateTimeFormatInfo info = Application.CurrentCulture.DateTimeFormat;
            string timestamp = info.UniversalSortableDateTimePattern.Replace(":", "-");
            timestamp = timestamp.Replace(" ", "_");
            timestamp = timestamp.TrimEnd(new char[] { '\'', 'Z' });

            Cognex.GalnoRia.DataMan.DataObjects.Parameters.TextParameter parameter = (manager != null) ? manager.CurrentParameter("/Info/Device name") as Cognex.GalnoRia.DataMan.DataObjects.Parameters.TextParameter : null;
            string name = (parameter != null) ? parameter.ValueString : ((manager != null) ? (manager.ConnectionParameters.PortName) : "Image");
            name = name + "_" + DateTime.Now.ToString(timestamp);
            // Formats other than JPEG and BMP get the generic .img extension.
            if (ImageUtils.isJpgGuid(imageFormatGuid))
                name += ".jpg";
            else if ( ImageUtils.IsBmpGuid( imageFormatGuid))
                name += ".bmp";
            else
                name += ".img";
            return Path.Combine(Path.GetTempPath(), name);
        }
        #endregion

        #region private methods
        /// <summary>
        /// Safe to call repeatedly. The field is cleared so later progress events and a second call
        /// do nothing.
        /// </summary>
        private void HideProgressDialog()
        {
            if ( ImageDragToExplorerProgressDialog != null )
            {
                ImageDragToExplorerProgressDialog.Hide();
                ImageDragToExplorerProgressDialog.Close();
                ImageDragToExplorerProgressDialog = null;
            }
        }
        #endregion
        #region handling events and delegates, events

        /// <summary>
        /// Progress is ignored until the dialog exists and is visible, because the dialog is
        /// created later on the UI thread.
        /// </summary>
        private void ImageDragToExplorer_ProgressChanged(Object sender, TaskProgressArgs e)
        {
            if ((ImageDragToExplorerProgressDialog != null) && (ImageDragToExplorerProgressDialog.Visible) && (e != null))
            {
                ImageDragToExplorerProgressDialog.SetProgressState(e.Minimum, e.Maximum, e.Value);
            }
        }

        /// <summary>
        /// Called when the drag begins. ShowDialog blocks the UI thread until HideProgressDialog
        /// closes the dialog, so the dialog is opened through BeginInvoke rather than called here
        /// directly. This method depends on ImageDragToExplorerObject having been set by
        /// GetParamsForDragSource first, because its file name is shown in the dialog.
        /// </summary>
        public void OnFileDragToExplorerStarted(VirtualFileDataObject dragObject)
        {
            Debug.print(this, 3, string.Format("ResultsPane.OnFileDragToExplorerStarted: PreferredDropEffect={0}", dragObject.PreferredDropEffect.ToString()));
            ResultHistory.BeginInvoke(new Action(() =>
                {
                    ImageDragToExplorerProgressDialog = new ImageDownloadProgressDialog();
                    ImageDragToExplorerProgressDialog.ResetControls();
                    ImageDragToExplorerProgressDialog.StartPosition = FormStartPosition.CenterParent;
                    ImageDragToExplorerProgressDialog.Text = UIResources.GetString("downloadingString");
                    ImageDragToExplorerProgressDialog.SetButtonState(false, UIResources.GetString("ProgressBarCancelButtonCancelText"));
                    ImageDragToExplorerProgressDialog.SetFileNameState(string.Format(UIResources.GetString("formatMsgTransferringImage"), Path.GetFileName(ImageDragToExplorerObject.DestFileName)));
                    ImageDragToExplorerProgressDialog.HideCancelButton();
                    ImageDragToExplorerProgressDialog.ShowDialog(Owner);
                }));
        }
        /// <summary>
        /// Runs when the drop ends. The dialog is closed through BeginInvoke on the history
        /// control, so it runs on the UI thread after the queued call that opened it. The
        /// reduced-quality warning is shown only when the saved data is known not to be the
        /// full-resolution image. A download from the device always counts as full resolution.
        /// </summary>
        public void OnFileDragToExplorerFinished(VirtualFileDataObject dragObject)
        {
            Debug.print(this, 3, string.Format("ResultsPane.OnFileDragToExplorerFinished: PerformedDropEffect={0}", dragObject.PerformedDropEffect.ToString()));
            ResultHistory.BeginInvoke(new Action(() =>
                {
                    HideProgressDialog();
                    if ((ImageDragToExplorerObject != null) && (!ImageDragToExplorerObject.FullResImageWasDropped))
                    {
                        SnapshotViewerUtils.WarningReducedImageQualitySave(Owner, false);
                    }
                }));
        }

        /// <summary>
        /// Copies image from PC data buffer into the destination.
        /// The variable ImageDragToExplorerObject is a private object for passing parameters for operation of copying
        /// </summary>
        /// <param name="destStream"></param>
        private void FileDragToExplorer_SaveFromPcMemory(Stream destStream)
        {
            if ((ImageDragToExplorerObject != null) && (ImageDragToExplorerObject.Type == ImageDragToExplorerArgs.DragType.FromPcMemory) && ( ImageDragToExplorerObject.ImageBytes != null))
            {
                destStream.Write(ImageDragToExplorerObject.ImageBytes, 0, ImageDragToExplorerObject.ImageBytes.Length);
            }
        }

        /// <summary>
        /// Copies full resolution image into the destination.
        /// The variable ImageDragToExplorerObject is a private object for passing parameters for operation of copying
        /// </summary>
        /// <param name="destStream"></param>
        private void FileDragToExplorer_SaveFromDevice(Stream destStream)
        {
            if ((ImageDragToExplorerObject != null) && (ImageDragToExplorerObject.Type == ImageDragToExplorerArgs.DragType.FromDevice))
            {
                Snapshot snapshot = SnapshotViewerUtils.GetLastSnapshotFullSize(ImageDragToExplorerObject.Manager, ImageDragToExplorer_ProgressChanged);
                if ((snapshot != null) && (snapshot.RawImageData != null) && (snapshot.RawImageData.Length > 0))
                {
                    destStream.Write(snapshot.RawImageData, 0, snapshot.RawImageData.Length);
                }
            }
        }
        private bool IsCurrentSelectionBurst()
        {
            return ResultHistory.IsCurrentSelectionBurst(false);
        }

        private bool IsPossibleToSaveFullResSelectedImage()
        {
            return ResultHistory.IsPossibleToSaveFullResSelectedImage();
        }

        /// <summary>
        /// Implementation of ImageDragSource.GetParamsForDragSource method:
        /// This function returns parameters for copying image from the ResultsPane or for the case drag to desktop, more specifically:
        /// - file name to save image
        /// - delegate to copy file
        /// - in case of copying image from device (not from PC memory), this function stores all necessary parameters and state of operation
        /// is FileDragToExplorer (it is to be sure nobody starts any operation with device during this Drag and Drop action).
        /// </summary>
        /// <param name="imageFileName"></param>
        /// <param name="imageDataProvider"></param>
        /// <returns>true - image is available for Drag and Drop</returns>
        /// <returns>false - image is NOT available for Drag and Drop</returns>
        public bool GetParamsForDragSource(DragDropEffects allowedEffects, object userObject, out string imageFileName, out Action<Stream> imageDataProvider)
        {
            Debug.print(this, 3, string.Format("ResultsPane.GetParamsForImageDragToExplorer(): entering"));
            Snapshot img = userObject as Snapshot;
            bool checkEnabledState = true;

            LatestSnapshotInfo latestSnapshotInfo = SnapshotViewerUtils.QueryLatestSnapshotInfo(Manager, checkEnabledState, IsCurrentSelectionBurst(), IsPossibleToSaveFullResSelectedImage(), img);
            if (!latestSnapshotInfo.SavingPossible)
            {
                imageFileName = null;
                imageDataProvider = null;
                ImageDragToExplorerObject = null;
                Debug.print(this, 3, string.Format("ResultsPane.GetParamsForImageDragToExplorer(): exiting: !SavingPossible"));
                return false;
            }
            else
            if (!latestSnapshotInfo.FullResolutionRetrievingNeeded)
            {
                imageFileName = GetSavedImageFileName(Manager, latestSnapshotInfo.FoundImageRawDataFormatGuid);
                imageDataProvider = FileDragToExplorer_SaveFromPcMemory;
                ImageDragToExplorerObject = new ImageDragToExplorerArgs(Manager, imageFileName, 
                             latestSnapshotInfo.FoundImageRawData, 
                             latestSnapshotInfo.FoundImageHasFullResolution);
                Debug.print(this, 3, string.Format("ResultsPane.GetParamsForImageDragToExplorer(): exiting: SaveFromPcMemory"));
                return true;
            }
            else
            {
                // The file extension follows the format of the full-resolution image that will be
                // downloaded, not the format of the history image.
                imageFileName = GetSavedImageFileName(Manager, latestSnapshotInfo.QueryableFullResImageFormatGuid);
                imageDataProvider = FileDragToExplorer_SaveFromDevice;
                ImageDragToExplorerObject = new ImageDragToExplorerArgs(Manager, imageFileName);
                Debug.print(this, 3, string.Format("ResultsPane.GetParamsForImageDragToExplorer(): exiting: SaveFromDevice"));
                return true;
            }
        }
        #endregion
    }

    public class ImageDragToExplorerArgs
    {
        public enum DragType { Unknown, FromPcMemory, FromDevice };
        public DragType Type;
        public ManagerBase Manager;
        public string DestFileName;
        public byte[] ImageBytes;
        public bool FullResImageWasDropped;

        /// <summary>
        /// Marks the drag as coming from PC memory. The last argument tells whether the bytes are
        /// full resolution, and false triggers the reduced-quality warning after the drop.
        /// </summary>
        public ImageDragToExplorerArgs(ManagerBase manager, string destFileName, byte[] fullResImageBytes, bool fullResImageWasDropped) // Used when History Image or Full Resolution Image already exists in PC memory
        {
            Type = DragType.FromPcMemory;
            Manager = manager;
            DestFileName = destFileName;
            ImageBytes = fullResImageBytes;
            FullResImageWasDropped = fullResImageWasDropped;
        }
        /// <summary>
        /// Marks the drag as downloading from the device. The bytes are fetched during the drop, so
        /// ImageBytes stays null and the image counts as full resolution.
        /// </summary>
        public ImageDragToExplorerArgs(ManagerBase manager, string destFileName) // Used when Full Resolution Image should be downloaded from device
        {
            Type = DragType.FromDevice;
            Manager = manager;
            DestFileName = destFileName;
            ImageBytes = null;
            FullResImageWasDropped = true;
        }
    }

 
    /// <summary>
    /// To provide progress on image download in Drag and Drop operation.
    /// From aesthetic considerations, we remove the Cancel button.
    /// </summary>
    public class ImageDownloadProgressDialog : ProgressDialog
    {
        public ImageDownloadProgressDialog()
        {
        }

        /// <summary>
        /// Looks up the form's CancelButton among its direct child controls and hides it. Returns
        /// false if it is not found there or is not a Button.
        /// </summary>
        public bool HideCancelButton()
        {
            foreach (Control c in this.Controls)
            {
                if (c == this.CancelButton)
                {
                    Button b = c as Button;
                    if (b != null)
                    {
                        b.Hide();
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
