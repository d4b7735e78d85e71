namespace Cognex.GalnoRia.DataMan.UIBase
{
    using System;
    using System.Drawing;
    using Cognex.GalnoRia.DataMan.DataObjects;
    using Cognex.GalnoRia.DataMan.UIBase.Controls;

    /// <summary>A pane that shows a device image, which the main window can zoom, save and drag.</summary>
    public interface ISnapshotViewer
    {
        /// <summary>The image to save or drag; fullResolutionFound tells whether it has the imager's full resolution.</summary>
        Snapshot GetSnapshot(bool fullResolution, bool isDragDrop, out bool fullResolutionFound);

        bool ImageSaveEnabled { get; }

        SizeMode ImageSizeMode { get; set; }

        bool ImageSizeModeSettingSupported { get; }

        bool ZoomInEnabled { get; }

        bool ZoomOutEnabled { get; }

        /// <summary>Zooms in around centerPos; (-1,-1) means the middle of the view.</summary>
        void ZoomIn(Point centerPos);

        void ZoomOut(Point centerPos);

        void FitImage(Point centerPos);

        /// <summary>Raised after a new image was shown.</summary>
        event EventHandler ImageDisplayed;
    }
}
