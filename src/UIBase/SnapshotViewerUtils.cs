namespace Cognex.GalnoRia.DataMan.UIBase
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Cognex.GalnoRia.DataMan.Business;
    using Cognex.GalnoRia.DataMan.DataObjects;
    using Cognex.GalnoRia.DataMan.UI.Resources;

    /// <summary>
    /// The code behind ISnapshotViewer.GetSnapshot and the image drag: finds the image to save or
    /// drag, the shown one or the full-resolution image fetched from the device.
    /// </summary>
    public static class SnapshotViewerUtils
    {
        /// <summary>
        /// The image a viewer saves or drags. Without fullResolution it is latestSnapshot. With it,
        /// latestSnapshot when that already has the imager's size, else the last image fetched from
        /// the device, which is possible only for a single image (not burstSelected), when
        /// fullResolutionPossible, while connected, and not during a drag (the drag fetches it
        /// itself when the file is dropped). Falls back to latestSnapshot.
        /// </summary>
        public static Snapshot GetSnapshot(ISnapshotViewer self, ManagerBase manager, bool fullResolution, bool isDragDrop,
            bool burstSelected, bool fullResolutionPossible, Snapshot latestSnapshot, ProgressReportHandler progress,
            out bool fullResolutionFound)
        {
            fullResolutionFound = latestSnapshot != null && HasFullResolution(manager, latestSnapshot);
            if (!fullResolution || fullResolutionFound || isDragDrop || burstSelected || !fullResolutionPossible
                || manager == null || !manager.Connected)
                return latestSnapshot;
            Snapshot fullSize = GetLastSnapshotFullSize(manager, progress);
            if (fullSize == null)
                return latestSnapshot;
            fullResolutionFound = true;
            return fullSize;
        }

        /// <summary>
        /// Fetches the last image from the device and waits for it; null when none arrives.
        /// progress (may be null) follows the transfer.
        /// </summary>
        public static Snapshot GetLastSnapshotFullSize(ManagerBase manager, ProgressReportHandler progress)
        {
            if (manager == null || !manager.Connected)
                return null;
            Snapshot result = null;
            SetupToolBusinessLayer.SnapShotHandler arrived = delegate(object sender, SetupToolBusinessLayer.SnapShotEventArgs e)
            {
                result = e.Snapshot;
            };
            ManagerBase.SnapshotWorker worker = manager.GetSnapshotWorker();
            manager.SnapshotArrived += arrived;
            if (progress != null)
                worker.ProgressChanged += progress;
            try
            {
                worker.StartWorker();
                worker.WaitForFinish();
            }
            finally
            {
                manager.SnapshotArrived -= arrived;
                if (progress != null)
                    worker.ProgressChanged -= progress;
            }
            return result;
        }

        /// <summary>
        /// What a drag of img can deliver: the bytes at hand (full resolution or not), or the
        /// full-resolution image still to be fetched. Nothing can be dragged without an image, or
        /// with checkEnabledState while the manager is busy.
        /// </summary>
        public static LatestSnapshotInfo QueryLatestSnapshotInfo(ManagerBase manager, bool checkEnabledState, bool isBurst,
            bool fullResPossible, Snapshot img)
        {
            bool busy = checkEnabledState && manager != null && manager.Busy;
            if (img == null || !img.HasSnapshotImage || busy)
                return new LatestSnapshotInfo(false, false, null, Guid.Empty, false, Guid.Empty);
            bool full = HasFullResolution(manager, img);
            bool fetch = !full && !isBurst && fullResPossible && manager != null && manager.Connected;
            Guid queryable = fetch ? img.RawImageDataFormatGuid : Guid.Empty;
            return new LatestSnapshotInfo(true, fetch, img.RawImageData, img.RawImageDataFormatGuid, full, queryable);
        }

        /// <summary>Tells the user that the saved image has less than the imager's resolution.</summary>
        public static void WarningReducedImageQualitySave(IWin32Window owner, bool fullResolutionRequested)
        {
            MessageBox.Show(owner, UIResources.GetString("MessageBoxReducedImageQualitySave"),
                UIResources.GetString("MessageBoxWarningCaption"), MessageBoxButtons.OK,
                fullResolutionRequested ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
        }

        /// <summary>True when the image is as large as the imager (or the imager size is unknown) and not scaled down.</summary>
        private static bool HasFullResolution(ManagerBase manager, Snapshot snapshot)
        {
            if (!snapshot.HasSnapshotImage || snapshot.DisplayedSvgDivisor > 1)
                return false;
            Size imager = manager != null ? manager.ImagerSize : Size.Empty;
            return imager.IsEmpty || (snapshot.SnapshotImageWidth >= imager.Width && snapshot.SnapshotImageHeight >= imager.Height);
        }
    }
}
