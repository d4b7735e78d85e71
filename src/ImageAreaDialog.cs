/*
 * Shows a dialog where the user picks an anchor, offsets, size, format and scale for an image
 * area, asks the manager for a worker that fetches that area, and displays the returned snapshot
 * in the picture box. The Manager setter must run before Get is clicked, because it supplies the
 * manager and subscribes to its image-area event. Results come back through that event rather than
 * from the click handler, and hiding the dialog detaches the handler again.
 */
namespace Cognex.GalnoRia.DataMan.UI
{
    using System;
    using System.ComponentModel;
    using static Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer;
    using Cognex.GalnoRia.DataMan.UIBase;
    using Cognex.GalnoRia.DataMan.Utils;
    using System.Drawing;
    using System.Windows.Forms;

    public class ImageAreaDialog : Form
    {
        private Container components = null;
        private PictureBox pictureBox1;
        private TextBox textBoxXoff;
        private TextBox textBoxYoff;
        private TextBox textBoxWidth;
        private TextBox textBoxHeight;
        private Label labelAnchor;
        private Label labelXOff;
        private Label labelWidth;
        private Label labelYOff;
        private Label labelHeight;
        private Button buttonGet;
        private ManagerBase mManager;
        private ComboBox comboBoxAnchor;
        private ComboBox comboBoxFormat;
        private Label labelFormat;
        private Label labelScale;
        private TextBox textBoxScale;

        public ImageAreaDialog()
        {
            this.InitializeComponent();
            // Preselecting the first anchor means that choosing a format alone is enough to enable
            // Get.
            this.comboBoxAnchor.SelectedIndex = 0;
        }

        private void buttonGet_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty box becomes -1, while non-numeric text makes int.Parse throw. For
                // example, "" gives -1, and "abc" ends in the catch message.
                int xoff = (this.textBoxXoff.Text.Length > 0) ? int.Parse(this.textBoxXoff.Text) : -1;
                int yoff = (this.textBoxYoff.Text.Length > 0) ? int.Parse(this.textBoxYoff.Text) : -1;
                int width = (this.textBoxWidth.Text.Length > 0) ? int.Parse(this.textBoxWidth.Text) : -1;
                int height = (this.textBoxHeight.Text.Length > 0) ? int.Parse(this.textBoxHeight.Text) : -1;
                int scale = (this.textBoxScale.Text.Length > 0) ? int.Parse(this.textBoxScale.Text) : -1;

                WorkerThreadBase workerThreadBase = (WorkerThreadBase) this.mManager.GetImageAreaWorker(
                    (string) this.comboBoxAnchor.SelectedItem
                    , xoff
                    , yoff
                    , width
                    , height
                    , (string)this.comboBoxFormat.SelectedItem
                    , scale
                    );

                // No image is returned here. It arrives later through mManager_ImageAreaArrived.
                workerThreadBase.StartWorker();
            }
            catch (Exception)
            {
                // Any exception from parsing or from creating or starting the worker shows this
                // same message.
                MessageBox.Show(this, "Please fill all values");
            }
        }

        private void comboBoxFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Get stays disabled until both lists have a selection.
            this.buttonGet.Enabled = this.comboBoxAnchor.SelectedIndex >= 0 && this.comboBoxFormat.SelectedIndex >= 0;
        }

        private void ImageAreaDialog_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible)
            {
                // After this removal, showing the dialog again does not reattach the handler. Only
                // setting Manager does that.
                this.mManager.ImageAreaArrived -= new SnapShotHandler(this.mManager_ImageAreaArrived);
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.textBoxXoff = new System.Windows.Forms.TextBox();
            this.textBoxYoff = new System.Windows.Forms.TextBox();
            this.textBoxWidth = new System.Windows.Forms.TextBox();
            this.textBoxHeight = new System.Windows.Forms.TextBox();
            this.labelAnchor = new System.Windows.Forms.Label();
            this.labelXOff = new System.Windows.Forms.Label();
            this.labelWidth = new System.Windows.Forms.Label();
            this.labelYOff = new System.Windows.Forms.Label();
            this.labelHeight = new System.Windows.Forms.Label();
            this.buttonGet = new System.Windows.Forms.Button();
            this.comboBoxAnchor = new System.Windows.Forms.ComboBox();
            this.comboBoxFormat = new System.Windows.Forms.ComboBox();
            this.labelFormat = new System.Windows.Forms.Label();
            this.labelScale = new System.Windows.Forms.Label();
            this.textBoxScale = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(16, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(880, 600);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // textBoxXoff
            // 
            this.textBoxXoff.Location = new System.Drawing.Point(255, 664);
            this.textBoxXoff.Name = "textBoxXoff";
            this.textBoxXoff.Size = new System.Drawing.Size(64, 20);
            this.textBoxXoff.TabIndex = 2;
            // 
            // textBoxYoff
            // 
            this.textBoxYoff.Location = new System.Drawing.Point(399, 664);
            this.textBoxYoff.Name = "textBoxYoff";
            this.textBoxYoff.Size = new System.Drawing.Size(64, 20);
            this.textBoxYoff.TabIndex = 3;
            // 
            // textBoxWidth
            // 
            this.textBoxWidth.Location = new System.Drawing.Point(255, 696);
            this.textBoxWidth.Name = "textBoxWidth";
            this.textBoxWidth.Size = new System.Drawing.Size(64, 20);
            this.textBoxWidth.TabIndex = 4;
            // 
            // textBoxHeight
            // 
            this.textBoxHeight.Location = new System.Drawing.Point(399, 696);
            this.textBoxHeight.Name = "textBoxHeight";
            this.textBoxHeight.Size = new System.Drawing.Size(64, 20);
            this.textBoxHeight.TabIndex = 5;
            // 
            // labelAnchor
            // 
            this.labelAnchor.Location = new System.Drawing.Point(199, 627);
            this.labelAnchor.Name = "labelAnchor";
            this.labelAnchor.Size = new System.Drawing.Size(56, 23);
            this.labelAnchor.TabIndex = 6;
            this.labelAnchor.Text = "Anchor";
            // 
            // labelXOff
            // 
            this.labelXOff.Location = new System.Drawing.Point(199, 667);
            this.labelXOff.Name = "labelXOff";
            this.labelXOff.Size = new System.Drawing.Size(56, 23);
            this.labelXOff.TabIndex = 7;
            this.labelXOff.Text = "X Off";
            // 
            // labelWidth
            // 
            this.labelWidth.Location = new System.Drawing.Point(199, 699);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Size = new System.Drawing.Size(56, 23);
            this.labelWidth.TabIndex = 8;
            this.labelWidth.Text = "Width";
            // 
            // labelYOff
            // 
            this.labelYOff.Location = new System.Drawing.Point(343, 667);
            this.labelYOff.Name = "labelYOff";
            this.labelYOff.Size = new System.Drawing.Size(56, 23);
            this.labelYOff.TabIndex = 9;
            this.labelYOff.Text = "Y Off";
            // 
            // labelHeight
            // 
            this.labelHeight.Location = new System.Drawing.Point(343, 699);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Size = new System.Drawing.Size(56, 23);
            this.labelHeight.TabIndex = 10;
            this.labelHeight.Text = "Height";
            // 
            // buttonGet
            // 
            this.buttonGet.Enabled = false;
            this.buttonGet.Location = new System.Drawing.Point(633, 694);
            this.buttonGet.Name = "buttonGet";
            this.buttonGet.Size = new System.Drawing.Size(75, 23);
            this.buttonGet.TabIndex = 11;
            this.buttonGet.Text = "Get";
            this.buttonGet.Click += new System.EventHandler(this.buttonGet_Click);
            // 
            // comboBoxAnchor
            // 
            this.comboBoxAnchor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAnchor.Items.AddRange(new object[] {
            "image",
            "code",
            "code_abs"});
            this.comboBoxAnchor.Location = new System.Drawing.Point(255, 624);
            this.comboBoxAnchor.Name = "comboBoxAnchor";
            this.comboBoxAnchor.Size = new System.Drawing.Size(121, 21);
            this.comboBoxAnchor.TabIndex = 12;
            // 
            // comboBoxFormat
            // 
            this.comboBoxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFormat.Items.AddRange(new object[] {
            "bmp",
            "jpg"});
            this.comboBoxFormat.Location = new System.Drawing.Point(540, 624);
            this.comboBoxFormat.Name = "comboBoxFormat";
            this.comboBoxFormat.Size = new System.Drawing.Size(64, 21);
            this.comboBoxFormat.TabIndex = 14;
            this.comboBoxFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxFormat_SelectedIndexChanged);
            // 
            // labelFormat
            // 
            this.labelFormat.Location = new System.Drawing.Point(484, 627);
            this.labelFormat.Name = "labelFormat";
            this.labelFormat.Size = new System.Drawing.Size(56, 23);
            this.labelFormat.TabIndex = 13;
            this.labelFormat.Text = "Format";
            // 
            // labelScale
            // 
            this.labelScale.Location = new System.Drawing.Point(484, 667);
            this.labelScale.Name = "labelScale";
            this.labelScale.Size = new System.Drawing.Size(56, 23);
            this.labelScale.TabIndex = 16;
            this.labelScale.Text = "Scale";
            // 
            // textBoxScale
            // 
            this.textBoxScale.Location = new System.Drawing.Point(540, 664);
            this.textBoxScale.Name = "textBoxScale";
            this.textBoxScale.Size = new System.Drawing.Size(64, 20);
            this.textBoxScale.TabIndex = 15;
            // 
            // ImageAreaDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(906, 735);
            this.Controls.Add(this.labelScale);
            this.Controls.Add(this.textBoxScale);
            this.Controls.Add(this.comboBoxFormat);
            this.Controls.Add(this.labelFormat);
            this.Controls.Add(this.comboBoxAnchor);
            this.Controls.Add(this.buttonGet);
            this.Controls.Add(this.labelHeight);
            this.Controls.Add(this.labelYOff);
            this.Controls.Add(this.labelWidth);
            this.Controls.Add(this.labelXOff);
            this.Controls.Add(this.labelAnchor);
            this.Controls.Add(this.textBoxHeight);
            this.Controls.Add(this.textBoxWidth);
            this.Controls.Add(this.textBoxYoff);
            this.Controls.Add(this.textBoxXoff);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ImageAreaDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Image Area";
            this.VisibleChanged += new System.EventHandler(this.ImageAreaDialog_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void mManager_ImageAreaArrived(object sender, SnapShotEventArgs e)
        {
            // Each arriving snapshot replaces the image currently shown.
            this.pictureBox1.Image = e.Snapshot.GetSnapshotImage();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public ManagerBase Manager
        {
            set
            {
                this.mManager = value;
                // This subscription is what routes fetched images to the picture box.
                this.mManager.ImageAreaArrived += new SnapShotHandler(this.mManager_ImageAreaArrived);
            }
        }
    }
}
