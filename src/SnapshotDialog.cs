namespace Cognex.GalnoRia.DataMan.UI
{
	using System;
	using System.IO;
	using System.Windows.Forms;
	using Cognex.GalnoRia.DataMan.DataObjects;
	using Cognex.GalnoRia.DataMan.UIBase.Controls;

	/// <summary>
	/// The window of Get and Save Image: shows the fetched image at its size and saves it in the
	/// user's documents folder, as the live stream frames are saved; the caption names the file.
	/// Closing it only hides it, so the main window shows the next image in it again.
	/// </summary>
	public class SnapshotDialog : Form
	{
		#region Fields

		private Viewer viewer;
		private Snapshot mSnapshot;

		#endregion

		public SnapshotDialog()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.viewer = new Cognex.GalnoRia.DataMan.UIBase.Controls.Viewer();
			this.SuspendLayout();
			// 
			// viewer
			// 
			this.viewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.viewer.ImageSizeMode = Cognex.GalnoRia.DataMan.UIBase.Controls.SizeMode.None;
			this.viewer.Name = "viewer";
			// 
			// SnapshotDialog
			// 
			this.Controls.Add(this.viewer);
			this.Name = "SnapshotDialog";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The shown image; setting it fits the window to the image and saves the image. The viewer
		/// draws a 32-bit copy: Mono draws nothing of a 24-bit image (a JPEG or BMP) that fills a
		/// double-buffered control at its own size.
		/// </summary>
		public Snapshot Snapshot
		{
			get { return mSnapshot; }
			set
			{
				mSnapshot = value;
				if (viewer.Image != null)
					viewer.Image.Dispose();
				viewer.Image = new System.Drawing.Bitmap(value.GetSnapshotImage());
				ClientSize = value.GetSnapshotImage().Size;
				Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".png");
				value.Save(Text);
			}
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
		}
	}
}
