using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.Business;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>Images: snapshots, live frames, image areas, buffered images, uploads, the image window and image drags.</summary>
	public partial class ManagerBase
	{
		#region Nested types

		/// <summary>One live frame of the device.</summary>
		public class LiveStreamFrameArgs : EventArgs
		{
			private readonly Snapshot mLiveStreamFrame;

			public LiveStreamFrameArgs(Snapshot liveStreamFrame)
			{
				mLiveStreamFrame = liveStreamFrame;
			}

			public Snapshot LiveStreamFrame
			{
				get { return mLiveStreamFrame; }
			}
		}

		public delegate void LiveStreamFrameHandler(LiveStreamFrameArgs e);

		/// <summary>Whether the results pane shows a burst, which the main window's save-burst menu follows.</summary>
		public class SaveBurstMenuEventArgs : EventArgs
		{
			public readonly bool enabled;

			public SaveBurstMenuEventArgs(bool enabled)
			{
				this.enabled = enabled;
			}
		}

		/// <summary>The configuration code image the device made.</summary>
		public class vsBmpEventArgs : EventArgs
		{
			public readonly Bitmap vsBmp;

			public vsBmpEventArgs(Bitmap vsBmp)
			{
				this.vsBmp = vsBmp;
			}
		}

		/// <summary>
		/// Fetches the device's last image. A caller that blocks in WaitForFinish has
		/// SnapshotArrived raised before it returns (its handlers run while it waits).
		/// </summary>
		public class SnapshotWorker : DeviceWorker
		{
			private readonly object mWaitLock = new object();
			private bool mCallerWaiting;

			internal SnapshotWorker(ManagerBase manager, Action<DeviceWorker> work) : base(manager, work) { }

			public new void WaitForFinish()
			{
				lock (mWaitLock)
					mCallerWaiting = true;
				base.WaitForFinish();
			}

			/// <summary>Runs the action here when the caller is parked in WaitForFinish; false otherwise.</summary>
			internal bool RunForWaitingCaller(Action action)
			{
				lock (mWaitLock)
				{
					if (!mCallerWaiting)
						return false;
					action();
					return true;
				}
			}
		}

		public class GetAndSaveSnapshotWorker : DeviceWorker
		{
			internal GetAndSaveSnapshotWorker(ManagerBase manager, Action<DeviceWorker> work) : base(manager, work) { }
		}

		public class LiveStreamFrameWorker : DeviceWorker
		{
			private readonly ManagerBase mManager;

			internal LiveStreamFrameWorker(ManagerBase manager, Action<DeviceWorker> work) : base(manager, work)
			{
				mManager = manager;
			}

			/// <summary>While set (on any frame worker of the manager), frame requests that are not forced take no frame.</summary>
			public bool IgnoreRequests
			{
				set { mManager.mIgnoreLiveFrameRequests = value; }
			}
		}

		/// <summary>Fetches buffered images; SaveInfo counts what the BufferedImageArrived handlers saved.</summary>
		public class BufferedImagesWorker : DeviceWorker
		{
			private readonly int mBufferedImageCount;
			private readonly BufferedImageSaveInfo mSaveInfo = new BufferedImageSaveInfo();

			internal BufferedImagesWorker(ManagerBase manager, int bufferedImageCount, Action<DeviceWorker> work)
				: base(manager, work)
			{
				mBufferedImageCount = bufferedImageCount;
			}

			public int BufferedImageCount
			{
				get { return mBufferedImageCount; }
			}

			public BufferedImageSaveInfo SaveInfo
			{
				get { return mSaveInfo; }
			}
		}

		public class DeleteImageSlotsWorker : DeviceWorker
		{
			internal DeleteImageSlotsWorker(ManagerBase manager, Action<DeviceWorker> work) : base(manager, work) { }
		}

		public class ImageUploadWorker : DeviceWorker
		{
			internal ImageUploadWorker(ManagerBase manager, Action<DeviceWorker> work) : base(manager, work) { }
		}

		/// <summary>Drags an image out of the program as a file (see IFileDragSource).</summary>
		public class FileDragManager
		{
			/// <summary>
			/// Asks source for the file of snapshot and starts the drag; false when the source has
			/// nothing to drag or no window of the program is active.
			/// </summary>
			public bool StartFileDragToExplorer(DragDropEffects allowedEffects, Snapshot snapshot, IFileDragSource source)
			{
				string fileName;
				Action<Stream> dataProvider;
				Form form = Form.ActiveForm;
				if (form == null || !source.GetParamsForDragSource(allowedEffects, snapshot, out fileName, out dataProvider))
					return false;
				VirtualFileDataObject data = new VirtualFileDataObject(fileName, dataProvider, allowedEffects,
					source.OnFileDragToExplorerStarted, source.OnFileDragToExplorerFinished);
				form.DoDragDrop(data, allowedEffects);
				return true;
			}
		}

		/// <summary>The separate window that shows the current image.</summary>
		private class ImageWindow : Form
		{
			private Viewer viewer;

			public ImageWindow(ManagerBase manager)
			{
				InitializeComponent();
				viewer.Manager = manager;
				Text = CompanySpecificResources.ApplicationTitle;
			}

			public Viewer Viewer
			{
				get { return viewer; }
			}

			private void InitializeComponent()
			{
				this.viewer = new Viewer();
				this.SuspendLayout();
				this.viewer.Dock = DockStyle.Fill;
				this.viewer.Name = "viewer";
				this.ClientSize = new Size(640, 480);
				this.Controls.Add(this.viewer);
				this.Name = "ImageWindow";
				this.ShowInTaskbar = false;
				this.ResumeLayout(false);
			}
		}

		#endregion

		#region Fields

		private readonly FileDragManager mDragAndDropManager = new FileDragManager();
		private readonly object mLiveLock = new object();
		private readonly ManualResetEvent mFrameArrived = new ManualResetEvent(false);
		private volatile bool mIgnoreLiveFrameRequests;
		private Snapshot mLastSnapshot;
		private ImageWindow mImageWindow;

		#endregion

		#region Events

		public event SetupToolBusinessLayer.SnapShotHandler SnapshotArrived;
		public event SetupToolBusinessLayer.SnapShotHandler SnapshotArrivedTuning;

		/// <summary>A requested image did not come (the device had none).</summary>
		public event EventHandler SnapshotCanceled;

		public event SetupToolBusinessLayer.SnapShotHandler ImageAreaArrived;

		/// <summary>The device sent an overlay (SVG) for the shown image.</summary>
		public event SetupToolBusinessLayer.SnapShotHandler PresentationSvgArrived;

		public event LiveStreamFrameHandler LiveStreamFrameArrived;

		/// <summary>Raised on the caller's thread for each image of GetBufferedImagesWorker, in order.</summary>
		public event BufferedImageHandler BufferedImageArrived;

		/// <summary>The image of GetGetAndSaveSnapshotWorker, for the main window to show and save.</summary>
		public event SetupToolBusinessLayer.SnapShotHandler GetSnapshotArrived;

		public event EventHandler<vsBmpEventArgs> vsBmpArrived;

		/// <summary>The device made no configuration code (it holds its default configuration).</summary>
		public event EventHandler vsBmpCanceled;

		/// <summary>The image window was shown (true) or closed (false).</summary>
		public event BooleanHandler ImageWindowShowStateChanged;

		public event EventHandler<SaveBurstMenuEventArgs> SaveBurstMenuMsg;

		#endregion

		#region Properties

		public FileDragManager DragAndDropManager
		{
			get { return mDragAndDropManager; }
		}

		public bool IsImageWindowVisible
		{
			get { return mImageWindow != null && !mImageWindow.IsDisposed && mImageWindow.Visible; }
		}

		#endregion

		#region Public methods

		/// <summary>Fetches the device's last image; SnapshotArrived brings it, SnapshotCanceled tells there was none.</summary>
		public SnapshotWorker GetSnapshotWorker()
		{
			return new SnapshotWorker(this, delegate(DeviceWorker worker)
			{
				worker.Progress(0, 1, 0, string.Empty);
				Snapshot snapshot = FetchImage(RequireConnection());
				worker.Progress(0, 1, 1, string.Empty);
				Action raise = delegate
				{
					if (snapshot == null)
						RaiseEvent(SnapshotCanceled);
					else
						RaiseSnapshot(SnapshotArrived, snapshot);
				};
				if (!((SnapshotWorker)worker).RunForWaitingCaller(raise))
					RaiseOnUiThread(raise);
			});
		}

		/// <summary>Fetches the device's last image for the main window to show and save (GetSnapshotArrived).</summary>
		public GetAndSaveSnapshotWorker GetGetAndSaveSnapshotWorker()
		{
			return new GetAndSaveSnapshotWorker(this, delegate(DeviceWorker worker)
			{
				worker.Progress(0, 100, 0, string.Empty);
				Snapshot snapshot = FetchImage(RequireConnection());
				worker.CheckCancel();
				if (snapshot == null)
					throw new IOException("The device has no image");
				worker.Progress(0, 100, 100, string.Empty);
				worker.OnCallerThread(delegate { RaiseSnapshot(GetSnapshotArrived, snapshot); });
			});
		}

		/// <summary>Fetches a part of the image (placed by anchor and offsets, in a format and scale); ImageAreaArrived brings it.</summary>
		public DeviceWorker GetImageAreaWorker(string anchor, int xoff, int yoff, int width, int height, string format, int scale)
		{
			return new DeviceWorker(this, delegate(DeviceWorker worker)
			{
				Snapshot snapshot = new Snapshot(RequireConnection().GetImageArea(anchor, xoff, yoff, width, height, format, scale), -1, null);
				RaiseOnUiThread(delegate { RaiseSnapshot(ImageAreaArrived, snapshot); });
			});
		}

		/// <summary>
		/// Takes one live frame (LiveStreamFrameArrived brings it); nothing while training is
		/// active, so training is not disturbed, nor while requests are ignored (see
		/// LiveStreamFrameWorker.IgnoreRequests) unless forced. immediate is accepted for the
		/// callers; every frame is taken at once.
		/// </summary>
		public LiveStreamFrameWorker GetLiveStreamFrameWorker(bool forced, bool immediate)
		{
			return new LiveStreamFrameWorker(this, delegate(DeviceWorker worker)
			{
				if (mTrainingActive || (mIgnoreLiveFrameRequests && !forced))
					return;
				SetupToolBusinessLayer layer = RequireConnection();
				lock (mLiveLock)
				{
					mFrameArrived.Reset();
					layer.SetLive(true);
					try
					{
						if (!mFrameArrived.WaitOne(layer.Timeout))
							throw new TimeoutException("No live frame");
					}
					finally
					{
						if (layer.Connected)
							layer.SetLive(false);
					}
				}
			});
		}

		/// <summary>
		/// Fetches the buffered images of the slots; BufferedImageArrived gets each one on the
		/// caller's thread (its handlers save it and count it in the worker's SaveInfo).
		/// </summary>
		public BufferedImagesWorker GetBufferedImagesWorker(ImageSlot[] images)
		{
			return new BufferedImagesWorker(this, images.Length, delegate(DeviceWorker worker)
			{
				SetupToolBusinessLayer layer = RequireConnection();
				BufferedImageSaveInfo saveInfo = ((BufferedImagesWorker)worker).SaveInfo;
				for (int i = 0; i < images.Length; i++)
				{
					worker.CheckCancel();
					Snapshot snapshot = new Snapshot(layer.GetBufferedImage(images[i].Slot), -1, null);
					int num = i;
					worker.OnCallerThread(delegate
					{
						BufferedImageHandler handler = BufferedImageArrived;
						if (handler != null)
							handler(this, new BufferedImageEventArgs(num, snapshot, saveInfo));
					});
					worker.Progress(0, images.Length, i + 1, string.Empty);
				}
			});
		}

		/// <summary>Passes on the progress of saving buffered images as GeneralProgressChanged.</summary>
		public void OnBufferedImagesProgressChanged(TaskProgressArgs e)
		{
			RaiseGeneralProgress(e);
		}

		/// <summary>Deletes the device's buffered images.</summary>
		public DeleteImageSlotsWorker GetDeleteImageSlotsWorker()
		{
			return new DeleteImageSlotsWorker(this, delegate(DeviceWorker worker)
			{
				RequireConnection().DeleteBufferedImages();
			});
		}

		/// <summary>Raises the last read and its image again, for the panes built after they arrived.</summary>
		public void DisplayBufferedReadResults()
		{
			DataManReadResult result = mLastReadResult;
			Snapshot snapshot = mLastSnapshot;
			if (result != null)
			{
				SetupToolBusinessLayer.CodeHandler handler = CodeReadArrived;
				if (handler != null)
					handler(this, new SetupToolBusinessLayer.CodeReadEventArgs(result));
			}
			if (snapshot != null)
				RaiseSnapshot(SnapshotArrived, snapshot);
		}

		/// <summary>Sends an image file for the device to read; its read arrives as CodeReadArrived.</summary>
		public ImageUploadWorker GetImageUploadWorker(string path)
		{
			return new ImageUploadWorker(this, delegate(DeviceWorker worker)
			{
				byte[] image = File.ReadAllBytes(path);
				worker.Progress(0, 100, 0, Path.GetFileName(path));
				worker.CheckCancel();
				RequireConnection().Wire.Send("IMAGEUPLOAD", Path.GetFileName(path), image);
				worker.Progress(0, 100, 100, Path.GetFileName(path));
			});
		}

		/// <summary>
		/// Has the device make the image of its configuration code (with backup codes when asked);
		/// vsBmpArrived brings it, vsBmpCanceled tells the device made none, a refusal comes as ErrorArrived.
		/// </summary>
		public DeviceWorker GetVsBmpWorker(bool doBackupCodes)
		{
			DeviceWorker vsBmpWorker = new DeviceWorker(this, delegate(DeviceWorker worker)
			{
				byte[] image = RequireConnection().Wire.Send("CONFIGCODE", doBackupCodes ? "BACKUP" : null, null).Payload;
				if (image.Length == 0)
				{
					RaiseOnUiThread(delegate { RaiseEvent(vsBmpCanceled); });
					return;
				}
				Bitmap bitmap;
				using (MemoryStream stream = new MemoryStream(image))
					bitmap = new Bitmap(stream);
				RaiseOnUiThread(delegate
				{
					EventHandler<vsBmpEventArgs> handler = vsBmpArrived;
					if (handler != null)
						handler(this, new vsBmpEventArgs(bitmap));
				});
			});
			ReportFailure(vsBmpWorker);
			return vsBmpWorker;
		}

		/// <summary>Shows the image window with the snapshot (null for none).</summary>
		public void ShowImageWindow(Snapshot snapshot)
		{
			if (mImageWindow == null || mImageWindow.IsDisposed)
			{
				mImageWindow = new ImageWindow(this);
				mImageWindow.FormClosed += imageWindow_FormClosed;
			}
			mImageWindow.Viewer.Snapshot = snapshot;
			mImageWindow.Show();
			RaiseImageWindowShowStateChanged(true);
		}

		public void CloseImageWindow()
		{
			if (mImageWindow != null && !mImageWindow.IsDisposed)
				mImageWindow.Close();
		}

		public void ClearImageWindow()
		{
			SetImageWindowSnapshot(null);
		}

		/// <summary>Shows the snapshot in the image window when the window is open.</summary>
		public void SetImageWindowSnapshot(Snapshot snapshot)
		{
			if (IsImageWindowVisible)
				mImageWindow.Viewer.Snapshot = snapshot;
		}

		/// <summary>Tells the main window (SaveBurstMenuMsg) whether the results pane shows a burst.</summary>
		public void OnSaveBurstMenuMsg(SaveBurstMenuEventArgs e)
		{
			EventHandler<SaveBurstMenuEventArgs> handler = SaveBurstMenuMsg;
			if (handler != null)
				handler(this, e);
		}

		#endregion

		#region Private methods

		/// <summary>The device's last image, or null when it has none.</summary>
		private static Snapshot FetchImage(SetupToolBusinessLayer layer)
		{
			byte[] image = layer.GetImage();
			return image.Length == 0 ? null : new Snapshot(image, -1, null);
		}

		/// <summary>A live frame the device pushed.</summary>
		private void FrameArrived(byte[] image)
		{
			if (image.Length == 0)
				return;
			LiveStreamFrameArgs args = new LiveStreamFrameArgs(new Snapshot(image, -1, null));
			RaiseOnUiThread(delegate
			{
				LiveStreamFrameHandler handler = LiveStreamFrameArrived;
				if (handler != null)
					handler(args);
			});
			mFrameArrived.Set();
		}

		/// <summary>An overlay the device pushed for the shown image.</summary>
		private void SvgArrived(string svg)
		{
			SvgData data;
			try
			{
				data = SvgFileParser.ParseSvgFile(svg, DeviceResultVersion, mDeviceDetails.GetImageMaskingType());
			}
			catch (Exception ex)
			{
				Debug.print(this, Debug.DebugLevel.Error, ex);
				return;
			}
			Snapshot snapshot = new Snapshot(null, -1, data);
			RaiseOnUiThread(delegate { RaiseSnapshot(PresentationSvgArrived, snapshot); });
		}

		private void RaiseSnapshot(SetupToolBusinessLayer.SnapShotHandler handler, Snapshot snapshot)
		{
			if (handler != null)
				handler(this, new SetupToolBusinessLayer.SnapShotEventArgs(snapshot));
		}

		private void RaiseEvent(EventHandler handler)
		{
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		private void RaiseImageWindowShowStateChanged(bool shown)
		{
			BooleanHandler handler = ImageWindowShowStateChanged;
			if (handler != null)
				handler(this, new BooleanEventArgs(shown));
		}

		private void imageWindow_FormClosed(object sender, FormClosedEventArgs e)
		{
			mImageWindow = null;
			RaiseImageWindowShowStateChanged(false);
		}

		#endregion
	}
}
