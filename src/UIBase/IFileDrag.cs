namespace Cognex.GalnoRia.DataMan.UIBase
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using Cognex.GalnoRia.DataMan.UIBase.Controls;

    /// <summary>Something that accepts files dragged onto the program (the main window).</summary>
    public interface IFileDragDestination
    {
        /// <summary>Tells whether the files would be accepted; with doProcessing, acts on them.</summary>
        bool CheckOrProcessFilesDraggedToApp(string[] filePaths, bool doProcessing);
    }

    /// <summary>A source of an image file dragged out of the program.</summary>
    public interface IFileDragSource
    {
        /// <summary>
        /// Gives the file name and the writer of the file's content for a drag of userObject;
        /// false when nothing can be dragged.
        /// </summary>
        bool GetParamsForDragSource(DragDropEffects allowedEffects, object userObject, out string imageFileName, out Action<Stream> imageDataProvider);

        /// <summary>Called when the drop target starts receiving the file.</summary>
        void OnFileDragToExplorerStarted(VirtualFileDataObject dragObject);

        /// <summary>Called when the file was delivered.</summary>
        void OnFileDragToExplorerFinished(VirtualFileDataObject dragObject);
    }
}
