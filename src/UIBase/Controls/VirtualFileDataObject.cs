namespace Cognex.GalnoRia.DataMan.UIBase.Controls
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// The data of an image file dragged out of the program (to the desktop or a folder). It is a
    /// plain file-drop data object: the file is written to its (temporary) path by the data
    /// provider the first time the drop target asks for the file list, between the started and
    /// finished callbacks. Files written this way are remembered, so that a drop back onto the
    /// program can delete them (Viewer.DragDropGarbageCollect).
    /// </summary>
    public class VirtualFileDataObject : DataObject
    {
        #region Fields

        private static readonly List<string> mTemporaryFiles = new List<string>();

        private readonly string mFileName;
        private readonly Action<Stream> mDataProvider;
        private readonly Action<VirtualFileDataObject> mStarted;
        private readonly Action<VirtualFileDataObject> mFinished;
        private readonly DragDropEffects mPreferredDropEffect;
        private DragDropEffects mPerformedDropEffect = DragDropEffects.None;
        private bool mWritten;

        #endregion

        /// <summary>
        /// Creates the drag data for fileName; dataProvider writes the file content, started and
        /// finished (may be null) are called around writing it.
        /// </summary>
        public VirtualFileDataObject(string fileName, Action<Stream> dataProvider, DragDropEffects preferredDropEffect,
            Action<VirtualFileDataObject> started, Action<VirtualFileDataObject> finished)
        {
            mFileName = fileName;
            mDataProvider = dataProvider;
            mPreferredDropEffect = preferredDropEffect;
            mStarted = started;
            mFinished = finished;
            SetData(DataFormats.FileDrop, new string[] { fileName });
        }

        #region Properties

        /// <summary>The drop effect the source asks for.</summary>
        public DragDropEffects PreferredDropEffect
        {
            get { return mPreferredDropEffect; }
        }

        /// <summary>The drop effect that took place (None until the file was delivered).</summary>
        public DragDropEffects PerformedDropEffect
        {
            get { return mPerformedDropEffect; }
            set { mPerformedDropEffect = value; }
        }

        #endregion

        #region Methods

        public override object GetData(string format, bool autoConvert)
        {
            if (format == DataFormats.FileDrop)
                WriteFile();
            return base.GetData(format, autoConvert);
        }

        /// <summary>Writes the file once, through the data provider.</summary>
        private void WriteFile()
        {
            if (mWritten)
                return;
            mWritten = true;
            if (mStarted != null)
                mStarted(this);
            try
            {
                using (FileStream stream = new FileStream(mFileName, FileMode.Create, FileAccess.Write))
                {
                    mDataProvider(stream);
                }
                lock (mTemporaryFiles)
                    mTemporaryFiles.Add(Path.GetFullPath(mFileName));
                mPerformedDropEffect = mPreferredDropEffect;
            }
            finally
            {
                if (mFinished != null)
                    mFinished(this);
            }
        }

        /// <summary>Deletes fileName when a drag out of the program wrote it; other files are left alone.</summary>
        public static void DeleteTemporaryFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return;
            string fullPath = Path.GetFullPath(fileName);
            lock (mTemporaryFiles)
            {
                if (!mTemporaryFiles.Remove(fullPath))
                    return;
            }
            try
            {
                File.Delete(fullPath);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        #endregion
    }
}
