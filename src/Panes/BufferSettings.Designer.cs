using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    public class BufferSettings : PaneTabPageBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ComboBox comboBoxWhatImagesToBuffer;
        private System.Windows.Forms.Label labelImagesToBuffer;
        private System.Windows.Forms.CheckBox checkBoxAllowBufferOverwrite;
        private System.Windows.Forms.Label labelImageBufferMaxSize;
        private System.Windows.Forms.CheckBox checkBoxDeleteAfterTransfer;
        private System.Windows.Forms.Button buttonClearBuffer;
        private System.Windows.Forms.Label labelImagesToBufferForResult;
        private System.Windows.Forms.ComboBox comboBoxWhatImageToBufferForResult;
        private System.Windows.Forms.Label labelImagesPerResultLimit;
        private System.Windows.Forms.GroupBox groupBoxReadMode;
        private System.Windows.Forms.Label labelGoodReadImageRateBurst;
        private System.Windows.Forms.ComboBox comboBoxGoodReadImageRateTime;
        private System.Windows.Forms.Label labelGoodReadImageRate;
        private System.Windows.Forms.ComboBox comboBoxGoodReadImageMode;
        private System.Windows.Forms.Label labelGoodReadImageMode;
        private System.Windows.Forms.Label labelGoodReadSlash;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.GroupBox groupBoxNoReadMode;
        private System.Windows.Forms.Label labelNoReadImagePeriod;
        private System.Windows.Forms.Label labelNoReadImageMode;
        private System.Windows.Forms.ComboBox comboBoxNoReadImageMode;
        private System.Windows.Forms.Label labelNoReadImageNumber;
        private System.Windows.Forms.Label labelNoReadImageRate;
        private System.Windows.Forms.ComboBox comboBoxNoReadImageRateTime;
        private System.Windows.Forms.Label labelNoReadImageRateBurst;
        private System.Windows.Forms.Label lableNoReadSlash;
        private System.Windows.Forms.Label labelAvailableSetupToolSlots;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox groupBoxBufferSettings;
        private System.Windows.Forms.Panel panelNoReadImageMode;
        private System.Windows.Forms.Panel panelNoReadImagePeriod;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panelWhatImageToBufferForResult;
        private System.Windows.Forms.Panel panelAvailableSetupToolSlots;
        private System.Windows.Forms.Panel panelImageBufferMaxSize;
        private System.Windows.Forms.Panel panellImagesPerResultLimit;
        private System.Windows.Forms.Panel panelWhatImagesToBuffer;
        private System.Windows.Forms.Panel panelGoodReadMode;
        private System.Windows.Forms.Panel panelNoReadMode;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel6;

        private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown numericUpDownNoReadImageRateCount;

        private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown numericUpDownImageBufferMaxSize;

        private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown numericUpDownNoReadImage;
        private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown numericUpDownNoReadImagePeriod;

        private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown numericUpDownlImagesPerResultLimit;

        private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown numericUpDownNoReadImageRateBurst;
        
        private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown numericUpDownGoodReadImageRateCount;
        
        private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown numericUpDownGoodReadImageRateBurst;

        private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown numericUpDownAvailableSetupToolSlots;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonClearBuffer = new System.Windows.Forms.Button();
            this.checkBoxDeleteAfterTransfer = new System.Windows.Forms.CheckBox();
            this.checkBoxAllowBufferOverwrite = new System.Windows.Forms.CheckBox();
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelAvailableSetupToolSlots = new System.Windows.Forms.Panel();
            this.labelAvailableSetupToolSlots = new System.Windows.Forms.Label();
            this.numericUpDownAvailableSetupToolSlots = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.panelImageBufferMaxSize = new System.Windows.Forms.Panel();
            this.labelImageBufferMaxSize = new System.Windows.Forms.Label();
            this.numericUpDownImageBufferMaxSize = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.panellImagesPerResultLimit = new System.Windows.Forms.Panel();
            this.labelImagesPerResultLimit = new System.Windows.Forms.Label();
            this.numericUpDownlImagesPerResultLimit = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.panelWhatImageToBufferForResult = new System.Windows.Forms.Panel();
            this.labelImagesToBufferForResult = new System.Windows.Forms.Label();
            this.comboBoxWhatImageToBufferForResult = new System.Windows.Forms.ComboBox();
            this.panelWhatImagesToBuffer = new System.Windows.Forms.Panel();
            this.labelImagesToBuffer = new System.Windows.Forms.Label();
            this.comboBoxWhatImagesToBuffer = new System.Windows.Forms.ComboBox();
            this.groupBoxReadMode = new System.Windows.Forms.GroupBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.labelGoodReadImageRateBurst = new System.Windows.Forms.Label();
            this.numericUpDownGoodReadImageRateBurst = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.panel7 = new System.Windows.Forms.Panel();
            this.labelGoodReadImageRate = new System.Windows.Forms.Label();
            this.numericUpDownGoodReadImageRateCount = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.comboBoxGoodReadImageRateTime = new System.Windows.Forms.ComboBox();
            this.labelGoodReadSlash = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.labelGoodReadImageMode = new System.Windows.Forms.Label();
            this.comboBoxGoodReadImageMode = new System.Windows.Forms.ComboBox();
            this.groupBoxNoReadMode = new System.Windows.Forms.GroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.labelNoReadImageRateBurst = new System.Windows.Forms.Label();
            this.numericUpDownNoReadImageRateBurst = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelNoReadImageRate = new System.Windows.Forms.Label();
            this.lableNoReadSlash = new System.Windows.Forms.Label();
            this.comboBoxNoReadImageRateTime = new System.Windows.Forms.ComboBox();
            this.numericUpDownNoReadImageRateCount = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelNoReadImageNumber = new System.Windows.Forms.Label();
            this.numericUpDownNoReadImage = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.panelNoReadImagePeriod = new System.Windows.Forms.Panel();
            this.labelNoReadImagePeriod = new System.Windows.Forms.Label();
            this.numericUpDownNoReadImagePeriod = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.panelNoReadImageMode = new System.Windows.Forms.Panel();
            this.labelNoReadImageMode = new System.Windows.Forms.Label();
            this.comboBoxNoReadImageMode = new System.Windows.Forms.ComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBoxBufferSettings = new System.Windows.Forms.GroupBox();
            this.panelGoodReadMode = new System.Windows.Forms.Panel();
            this.panelNoReadMode = new System.Windows.Forms.Panel();
            this.panelBottom.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelAvailableSetupToolSlots.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAvailableSetupToolSlots)).BeginInit();
            this.panelImageBufferMaxSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownImageBufferMaxSize)).BeginInit();
            this.panellImagesPerResultLimit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownlImagesPerResultLimit)).BeginInit();
            this.panelWhatImageToBufferForResult.SuspendLayout();
            this.panelWhatImagesToBuffer.SuspendLayout();
            this.groupBoxReadMode.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGoodReadImageRateBurst)).BeginInit();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGoodReadImageRateCount)).BeginInit();
            this.panel5.SuspendLayout();
            this.groupBoxNoReadMode.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNoReadImageRateBurst)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNoReadImageRateCount)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNoReadImage)).BeginInit();
            this.panelNoReadImagePeriod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNoReadImagePeriod)).BeginInit();
            this.panelNoReadImageMode.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBoxBufferSettings.SuspendLayout();
            this.panelGoodReadMode.SuspendLayout();
            this.panelNoReadMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.buttonClearBuffer);
            this.panelBottom.Controls.Add(this.checkBoxDeleteAfterTransfer);
            this.panelBottom.Controls.Add(this.checkBoxAllowBufferOverwrite);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelBottom.Location = new System.Drawing.Point(3, 455);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(444, 57);
            this.panelBottom.TabIndex = 66;
            // 
            // buttonClearBuffer
            // 
            this.buttonClearBuffer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClearBuffer.Location = new System.Drawing.Point(278, 30);
            this.buttonClearBuffer.Name = "buttonClearBuffer";
            this.buttonClearBuffer.Size = new System.Drawing.Size(160, 23);
            this.buttonClearBuffer.TabIndex = 9;
            this.buttonClearBuffer.Text = "clear buffer";
            this.buttonClearBuffer.UseVisualStyleBackColor = true;
            this.buttonClearBuffer.Click += new System.EventHandler(this.buttonClearBuffer_Click);
            // 
            // checkBoxDeleteAfterTransfer
            // 
            this.checkBoxDeleteAfterTransfer.AutoSize = true;
            this.checkBoxDeleteAfterTransfer.Location = new System.Drawing.Point(10, 36);
            this.checkBoxDeleteAfterTransfer.Name = "checkBoxDeleteAfterTransfer";
            this.checkBoxDeleteAfterTransfer.Size = new System.Drawing.Size(117, 17);
            this.checkBoxDeleteAfterTransfer.TabIndex = 8;
            this.checkBoxDeleteAfterTransfer.Text = "delete after transfer";
            this.checkBoxDeleteAfterTransfer.UseVisualStyleBackColor = true;
            this.checkBoxDeleteAfterTransfer.CheckedChanged += new System.EventHandler(this.checkBoxDeleteAfterTransfer_CheckedChanged);
            // 
            // checkBoxAllowBufferOverwrite
            // 
            this.checkBoxAllowBufferOverwrite.AutoSize = true;
            this.checkBoxAllowBufferOverwrite.Location = new System.Drawing.Point(10, 9);
            this.checkBoxAllowBufferOverwrite.Name = "checkBoxAllowBufferOverwrite";
            this.checkBoxAllowBufferOverwrite.Size = new System.Drawing.Size(126, 17);
            this.checkBoxAllowBufferOverwrite.TabIndex = 7;
            this.checkBoxAllowBufferOverwrite.Text = "allow buffer overwrite";
            this.checkBoxAllowBufferOverwrite.UseVisualStyleBackColor = true;
            this.checkBoxAllowBufferOverwrite.CheckedChanged += new System.EventHandler(this.checkBoxAllowBufferOverwrite_CheckedChanged);
            // 
            // panelTop
            // 
            this.panelTop.AutoSize = true;
            this.panelTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelTop.Controls.Add(this.panelAvailableSetupToolSlots);
            this.panelTop.Controls.Add(this.panelImageBufferMaxSize);
            this.panelTop.Controls.Add(this.panellImagesPerResultLimit);
            this.panelTop.Controls.Add(this.panelWhatImageToBufferForResult);
            this.panelTop.Controls.Add(this.panelWhatImagesToBuffer);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(3, 16);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(444, 159);
            this.panelTop.TabIndex = 65;
            // 
            // panelAvailableSetupToolSlots
            // 
            this.panelAvailableSetupToolSlots.Controls.Add(this.labelAvailableSetupToolSlots);
            this.panelAvailableSetupToolSlots.Controls.Add(this.numericUpDownAvailableSetupToolSlots);
            this.panelAvailableSetupToolSlots.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAvailableSetupToolSlots.Location = new System.Drawing.Point(0, 128);
            this.panelAvailableSetupToolSlots.Name = "panelAvailableSetupToolSlots";
            this.panelAvailableSetupToolSlots.Size = new System.Drawing.Size(444, 31);
            this.panelAvailableSetupToolSlots.TabIndex = 59;
            // 
            // labelAvailableSetupToolSlots
            // 
            this.labelAvailableSetupToolSlots.AutoSize = true;
            this.labelAvailableSetupToolSlots.Location = new System.Drawing.Point(7, 9);
            this.labelAvailableSetupToolSlots.Name = "labelAvailableSetupToolSlots";
            this.labelAvailableSetupToolSlots.Size = new System.Drawing.Size(150, 13);
            this.labelAvailableSetupToolSlots.TabIndex = 57;
            this.labelAvailableSetupToolSlots.Text = "available for setup tool / dmcc";
            // 
            // numericUpDownAvailableSetupToolSlots
            // 
            this.numericUpDownAvailableSetupToolSlots.Location = new System.Drawing.Point(373, 7);
            this.numericUpDownAvailableSetupToolSlots.Name = "numericUpDownAvailableSetupToolSlots";
            this.numericUpDownAvailableSetupToolSlots.Size = new System.Drawing.Size(65, 20);
            this.numericUpDownAvailableSetupToolSlots.TabIndex = 58;
            // 
            // panelImageBufferMaxSize
            // 
            this.panelImageBufferMaxSize.Controls.Add(this.labelImageBufferMaxSize);
            this.panelImageBufferMaxSize.Controls.Add(this.numericUpDownImageBufferMaxSize);
            this.panelImageBufferMaxSize.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelImageBufferMaxSize.Location = new System.Drawing.Point(0, 97);
            this.panelImageBufferMaxSize.Name = "panelImageBufferMaxSize";
            this.panelImageBufferMaxSize.Size = new System.Drawing.Size(444, 31);
            this.panelImageBufferMaxSize.TabIndex = 59;
            // 
            // labelImageBufferMaxSize
            // 
            this.labelImageBufferMaxSize.AutoSize = true;
            this.labelImageBufferMaxSize.Location = new System.Drawing.Point(7, 9);
            this.labelImageBufferMaxSize.Name = "labelImageBufferMaxSize";
            this.labelImageBufferMaxSize.Size = new System.Drawing.Size(108, 13);
            this.labelImageBufferMaxSize.TabIndex = 47;
            this.labelImageBufferMaxSize.Text = "image buffer max size";
            // 
            // numericUpDownImageBufferMaxSize
            // 
            this.numericUpDownImageBufferMaxSize.Location = new System.Drawing.Point(373, 7);
            this.numericUpDownImageBufferMaxSize.Name = "numericUpDownImageBufferMaxSize";
            this.numericUpDownImageBufferMaxSize.Size = new System.Drawing.Size(65, 20);
            this.numericUpDownImageBufferMaxSize.TabIndex = 3;
            // 
            // panellImagesPerResultLimit
            // 
            this.panellImagesPerResultLimit.Controls.Add(this.labelImagesPerResultLimit);
            this.panellImagesPerResultLimit.Controls.Add(this.numericUpDownlImagesPerResultLimit);
            this.panellImagesPerResultLimit.Dock = System.Windows.Forms.DockStyle.Top;
            this.panellImagesPerResultLimit.Location = new System.Drawing.Point(0, 66);
            this.panellImagesPerResultLimit.Name = "panellImagesPerResultLimit";
            this.panellImagesPerResultLimit.Size = new System.Drawing.Size(444, 31);
            this.panellImagesPerResultLimit.TabIndex = 59;
            // 
            // labelImagesPerResultLimit
            // 
            this.labelImagesPerResultLimit.AutoSize = true;
            this.labelImagesPerResultLimit.Location = new System.Drawing.Point(7, 9);
            this.labelImagesPerResultLimit.Name = "labelImagesPerResultLimit";
            this.labelImagesPerResultLimit.Size = new System.Drawing.Size(106, 13);
            this.labelImagesPerResultLimit.TabIndex = 56;
            this.labelImagesPerResultLimit.Text = "images per result limit";
            // 
            // numericUpDownlImagesPerResultLimit
            // 
            this.numericUpDownlImagesPerResultLimit.Location = new System.Drawing.Point(373, 7);
            this.numericUpDownlImagesPerResultLimit.Name = "numericUpDownlImagesPerResultLimit";
            this.numericUpDownlImagesPerResultLimit.Size = new System.Drawing.Size(65, 20);
            this.numericUpDownlImagesPerResultLimit.TabIndex = 2;
            // 
            // panelWhatImageToBufferForResult
            // 
            this.panelWhatImageToBufferForResult.AutoSize = true;
            this.panelWhatImageToBufferForResult.Controls.Add(this.labelImagesToBufferForResult);
            this.panelWhatImageToBufferForResult.Controls.Add(this.comboBoxWhatImageToBufferForResult);
            this.panelWhatImageToBufferForResult.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelWhatImageToBufferForResult.Location = new System.Drawing.Point(0, 31);
            this.panelWhatImageToBufferForResult.Name = "panelWhatImageToBufferForResult";
            this.panelWhatImageToBufferForResult.Size = new System.Drawing.Size(444, 35);
            this.panelWhatImageToBufferForResult.TabIndex = 59;
            // 
            // labelImagesToBufferForResult
            // 
            this.labelImagesToBufferForResult.AutoSize = true;
            this.labelImagesToBufferForResult.Location = new System.Drawing.Point(7, 6);
            this.labelImagesToBufferForResult.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.labelImagesToBufferForResult.MaximumSize = new System.Drawing.Size(241, 30);
            this.labelImagesToBufferForResult.Name = "labelImagesToBufferForResult";
            this.labelImagesToBufferForResult.Size = new System.Drawing.Size(160, 26);
            this.labelImagesToBufferForResult.TabIndex = 54;
            this.labelImagesToBufferForResult.Text = "what images to buffer for a result\r\nnewline";
            // 
            // comboBoxWhatImageToBufferForResult
            // 
            this.comboBoxWhatImageToBufferForResult.DropDownHeight = 120;
            this.comboBoxWhatImageToBufferForResult.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWhatImageToBufferForResult.FormattingEnabled = true;
            this.comboBoxWhatImageToBufferForResult.IntegralHeight = false;
            this.comboBoxWhatImageToBufferForResult.Location = new System.Drawing.Point(254, 6);
            this.comboBoxWhatImageToBufferForResult.Name = "comboBoxWhatImageToBufferForResult";
            this.comboBoxWhatImageToBufferForResult.Size = new System.Drawing.Size(184, 21);
            this.comboBoxWhatImageToBufferForResult.TabIndex = 1;
            // 
            // panelWhatImagesToBuffer
            // 
            this.panelWhatImagesToBuffer.Controls.Add(this.labelImagesToBuffer);
            this.panelWhatImagesToBuffer.Controls.Add(this.comboBoxWhatImagesToBuffer);
            this.panelWhatImagesToBuffer.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelWhatImagesToBuffer.Location = new System.Drawing.Point(0, 0);
            this.panelWhatImagesToBuffer.Name = "panelWhatImagesToBuffer";
            this.panelWhatImagesToBuffer.Size = new System.Drawing.Size(444, 31);
            this.panelWhatImagesToBuffer.TabIndex = 59;
            // 
            // labelImagesToBuffer
            // 
            this.labelImagesToBuffer.AutoSize = true;
            this.labelImagesToBuffer.Location = new System.Drawing.Point(7, 9);
            this.labelImagesToBuffer.Name = "labelImagesToBuffer";
            this.labelImagesToBuffer.Size = new System.Drawing.Size(105, 13);
            this.labelImagesToBuffer.TabIndex = 44;
            this.labelImagesToBuffer.Text = "what results to buffer";
            // 
            // comboBoxWhatImagesToBuffer
            // 
            this.comboBoxWhatImagesToBuffer.DropDownHeight = 120;
            this.comboBoxWhatImagesToBuffer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWhatImagesToBuffer.FormattingEnabled = true;
            this.comboBoxWhatImagesToBuffer.IntegralHeight = false;
            this.comboBoxWhatImagesToBuffer.Location = new System.Drawing.Point(254, 6);
            this.comboBoxWhatImagesToBuffer.Name = "comboBoxWhatImagesToBuffer";
            this.comboBoxWhatImagesToBuffer.Size = new System.Drawing.Size(184, 21);
            this.comboBoxWhatImagesToBuffer.TabIndex = 0;
            // 
            // groupBoxReadMode
            // 
            this.groupBoxReadMode.AutoSize = true;
            this.groupBoxReadMode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxReadMode.Controls.Add(this.panel6);
            this.groupBoxReadMode.Controls.Add(this.panel7);
            this.groupBoxReadMode.Controls.Add(this.panel5);
            this.groupBoxReadMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxReadMode.Location = new System.Drawing.Point(0, 0);
            this.groupBoxReadMode.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxReadMode.Name = "groupBoxReadMode";
            this.groupBoxReadMode.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.groupBoxReadMode.Size = new System.Drawing.Size(444, 109);
            this.groupBoxReadMode.TabIndex = 64;
            this.groupBoxReadMode.TabStop = false;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.labelGoodReadImageRateBurst);
            this.panel6.Controls.Add(this.numericUpDownGoodReadImageRateBurst);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(3, 75);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(438, 31);
            this.panel6.TabIndex = 67;
            // 
            // labelGoodReadImageRateBurst
            // 
            this.labelGoodReadImageRateBurst.AutoSize = true;
            this.labelGoodReadImageRateBurst.Location = new System.Drawing.Point(4, 9);
            this.labelGoodReadImageRateBurst.Name = "labelGoodReadImageRateBurst";
            this.labelGoodReadImageRateBurst.Size = new System.Drawing.Size(133, 13);
            this.labelGoodReadImageRateBurst.TabIndex = 63;
            this.labelGoodReadImageRateBurst.Text = "good read image rate burst";
            // 
            // numericUpDownGoodReadImageRateBurst
            // 
            this.numericUpDownGoodReadImageRateBurst.Location = new System.Drawing.Point(370, 7);
            this.numericUpDownGoodReadImageRateBurst.Name = "numericUpDownGoodReadImageRateBurst";
            this.numericUpDownGoodReadImageRateBurst.Size = new System.Drawing.Size(65, 20);
            this.numericUpDownGoodReadImageRateBurst.TabIndex = 62;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.labelGoodReadImageRate);
            this.panel7.Controls.Add(this.numericUpDownGoodReadImageRateCount);
            this.panel7.Controls.Add(this.comboBoxGoodReadImageRateTime);
            this.panel7.Controls.Add(this.labelGoodReadSlash);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(3, 44);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(438, 31);
            this.panel7.TabIndex = 68;
            // 
            // labelGoodReadImageRate
            // 
            this.labelGoodReadImageRate.AutoSize = true;
            this.labelGoodReadImageRate.Location = new System.Drawing.Point(4, 9);
            this.labelGoodReadImageRate.Name = "labelGoodReadImageRate";
            this.labelGoodReadImageRate.Size = new System.Drawing.Size(107, 13);
            this.labelGoodReadImageRate.TabIndex = 61;
            this.labelGoodReadImageRate.Text = "good read image rate";
            // 
            // numericUpDownGoodReadImageRateCount
            // 
            this.numericUpDownGoodReadImageRateCount.Location = new System.Drawing.Point(165, 7);
            this.numericUpDownGoodReadImageRateCount.Name = "numericUpDownGoodReadImageRateCount";
            this.numericUpDownGoodReadImageRateCount.Size = new System.Drawing.Size(65, 20);
            this.numericUpDownGoodReadImageRateCount.TabIndex = 58;
            // 
            // comboBoxGoodReadImageRateTime
            // 
            this.comboBoxGoodReadImageRateTime.DropDownHeight = 120;
            this.comboBoxGoodReadImageRateTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGoodReadImageRateTime.FormattingEnabled = true;
            this.comboBoxGoodReadImageRateTime.IntegralHeight = false;
            this.comboBoxGoodReadImageRateTime.Location = new System.Drawing.Point(251, 6);
            this.comboBoxGoodReadImageRateTime.Name = "comboBoxGoodReadImageRateTime";
            this.comboBoxGoodReadImageRateTime.Size = new System.Drawing.Size(184, 21);
            this.comboBoxGoodReadImageRateTime.TabIndex = 60;
            // 
            // labelGoodReadSlash
            // 
            this.labelGoodReadSlash.AutoSize = true;
            this.labelGoodReadSlash.Location = new System.Drawing.Point(233, 9);
            this.labelGoodReadSlash.Name = "labelGoodReadSlash";
            this.labelGoodReadSlash.Size = new System.Drawing.Size(12, 13);
            this.labelGoodReadSlash.TabIndex = 65;
            this.labelGoodReadSlash.Text = "/";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.labelGoodReadImageMode);
            this.panel5.Controls.Add(this.comboBoxGoodReadImageMode);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(3, 13);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(438, 31);
            this.panel5.TabIndex = 66;
            // 
            // labelGoodReadImageMode
            // 
            this.labelGoodReadImageMode.AutoSize = true;
            this.labelGoodReadImageMode.Location = new System.Drawing.Point(4, 9);
            this.labelGoodReadImageMode.Name = "labelGoodReadImageMode";
            this.labelGoodReadImageMode.Size = new System.Drawing.Size(115, 13);
            this.labelGoodReadImageMode.TabIndex = 65;
            this.labelGoodReadImageMode.Text = "good read image mode";
            // 
            // comboBoxGoodReadImageMode
            // 
            this.comboBoxGoodReadImageMode.DropDownHeight = 120;
            this.comboBoxGoodReadImageMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGoodReadImageMode.FormattingEnabled = true;
            this.comboBoxGoodReadImageMode.IntegralHeight = false;
            this.comboBoxGoodReadImageMode.Location = new System.Drawing.Point(251, 6);
            this.comboBoxGoodReadImageMode.Name = "comboBoxGoodReadImageMode";
            this.comboBoxGoodReadImageMode.Size = new System.Drawing.Size(184, 21);
            this.comboBoxGoodReadImageMode.TabIndex = 64;
            // 
            // groupBoxNoReadMode
            // 
            this.groupBoxNoReadMode.AutoSize = true;
            this.groupBoxNoReadMode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxNoReadMode.Controls.Add(this.panel4);
            this.groupBoxNoReadMode.Controls.Add(this.panel2);
            this.groupBoxNoReadMode.Controls.Add(this.panel1);
            this.groupBoxNoReadMode.Controls.Add(this.panelNoReadImagePeriod);
            this.groupBoxNoReadMode.Controls.Add(this.panelNoReadImageMode);
            this.groupBoxNoReadMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxNoReadMode.Location = new System.Drawing.Point(0, 0);
            this.groupBoxNoReadMode.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxNoReadMode.Name = "groupBoxNoReadMode";
            this.groupBoxNoReadMode.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.groupBoxNoReadMode.Size = new System.Drawing.Size(444, 171);
            this.groupBoxNoReadMode.TabIndex = 58;
            this.groupBoxNoReadMode.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.labelNoReadImageRateBurst);
            this.panel4.Controls.Add(this.numericUpDownNoReadImageRateBurst);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(3, 137);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(438, 31);
            this.panel4.TabIndex = 69;
            // 
            // labelNoReadImageRateBurst
            // 
            this.labelNoReadImageRateBurst.AutoSize = true;
            this.labelNoReadImageRateBurst.Location = new System.Drawing.Point(4, 9);
            this.labelNoReadImageRateBurst.Name = "labelNoReadImageRateBurst";
            this.labelNoReadImageRateBurst.Size = new System.Drawing.Size(121, 13);
            this.labelNoReadImageRateBurst.TabIndex = 63;
            this.labelNoReadImageRateBurst.Text = "no read image rate burst";
            // 
            // numericUpDownNoReadImageRateBurst
            // 
            this.numericUpDownNoReadImageRateBurst.Location = new System.Drawing.Point(370, 7);
            this.numericUpDownNoReadImageRateBurst.Name = "numericUpDownNoReadImageRateBurst";
            this.numericUpDownNoReadImageRateBurst.Size = new System.Drawing.Size(65, 20);
            this.numericUpDownNoReadImageRateBurst.TabIndex = 62;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labelNoReadImageRate);
            this.panel2.Controls.Add(this.lableNoReadSlash);
            this.panel2.Controls.Add(this.comboBoxNoReadImageRateTime);
            this.panel2.Controls.Add(this.numericUpDownNoReadImageRateCount);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 106);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(438, 31);
            this.panel2.TabIndex = 68;
            // 
            // labelNoReadImageRate
            // 
            this.labelNoReadImageRate.AutoSize = true;
            this.labelNoReadImageRate.Location = new System.Drawing.Point(4, 9);
            this.labelNoReadImageRate.Name = "labelNoReadImageRate";
            this.labelNoReadImageRate.Size = new System.Drawing.Size(95, 13);
            this.labelNoReadImageRate.TabIndex = 61;
            this.labelNoReadImageRate.Text = "no-read image rate";
            // 
            // lableNoReadSlash
            // 
            this.lableNoReadSlash.AutoSize = true;
            this.lableNoReadSlash.Location = new System.Drawing.Point(233, 9);
            this.lableNoReadSlash.Name = "lableNoReadSlash";
            this.lableNoReadSlash.Size = new System.Drawing.Size(12, 13);
            this.lableNoReadSlash.TabIndex = 64;
            this.lableNoReadSlash.Text = "/";
            // 
            // comboBoxNoReadImageRateTime
            // 
            this.comboBoxNoReadImageRateTime.DropDownHeight = 120;
            this.comboBoxNoReadImageRateTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNoReadImageRateTime.FormattingEnabled = true;
            this.comboBoxNoReadImageRateTime.IntegralHeight = false;
            this.comboBoxNoReadImageRateTime.Location = new System.Drawing.Point(251, 6);
            this.comboBoxNoReadImageRateTime.Name = "comboBoxNoReadImageRateTime";
            this.comboBoxNoReadImageRateTime.Size = new System.Drawing.Size(184, 21);
            this.comboBoxNoReadImageRateTime.TabIndex = 60;
            // 
            // numericUpDownNoReadImageRateCount
            // 
            this.numericUpDownNoReadImageRateCount.Location = new System.Drawing.Point(165, 7);
            this.numericUpDownNoReadImageRateCount.Name = "numericUpDownNoReadImageRateCount";
            this.numericUpDownNoReadImageRateCount.Size = new System.Drawing.Size(65, 20);
            this.numericUpDownNoReadImageRateCount.TabIndex = 58;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelNoReadImageNumber);
            this.panel1.Controls.Add(this.numericUpDownNoReadImage);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 75);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(438, 31);
            this.panel1.TabIndex = 67;
            // 
            // labelNoReadImageNumber
            // 
            this.labelNoReadImageNumber.AutoSize = true;
            this.labelNoReadImageNumber.Location = new System.Drawing.Point(4, 9);
            this.labelNoReadImageNumber.Name = "labelNoReadImageNumber";
            this.labelNoReadImageNumber.Size = new System.Drawing.Size(74, 13);
            this.labelNoReadImageNumber.TabIndex = 57;
            this.labelNoReadImageNumber.Text = "no read image";
            // 
            // numericUpDownNoReadImage
            // 
            this.numericUpDownNoReadImage.Location = new System.Drawing.Point(370, 7);
            this.numericUpDownNoReadImage.Name = "numericUpDownNoReadImage";
            this.numericUpDownNoReadImage.Size = new System.Drawing.Size(65, 20);
            this.numericUpDownNoReadImage.TabIndex = 6;
            // 
            // panelNoReadImagePeriod
            // 
            this.panelNoReadImagePeriod.Controls.Add(this.labelNoReadImagePeriod);
            this.panelNoReadImagePeriod.Controls.Add(this.numericUpDownNoReadImagePeriod);
            this.panelNoReadImagePeriod.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNoReadImagePeriod.Location = new System.Drawing.Point(3, 44);
            this.panelNoReadImagePeriod.Name = "panelNoReadImagePeriod";
            this.panelNoReadImagePeriod.Size = new System.Drawing.Size(438, 31);
            this.panelNoReadImagePeriod.TabIndex = 66;
            // 
            // labelNoReadImagePeriod
            // 
            this.labelNoReadImagePeriod.AutoSize = true;
            this.labelNoReadImagePeriod.Location = new System.Drawing.Point(4, 9);
            this.labelNoReadImagePeriod.Name = "labelNoReadImagePeriod";
            this.labelNoReadImagePeriod.Size = new System.Drawing.Size(106, 13);
            this.labelNoReadImagePeriod.TabIndex = 52;
            this.labelNoReadImagePeriod.Text = "no-read image period";
            // 
            // numericUpDownNoReadImagePeriod
            // 
            this.numericUpDownNoReadImagePeriod.Location = new System.Drawing.Point(370, 7);
            this.numericUpDownNoReadImagePeriod.Name = "numericUpDownNoReadImagePeriod";
            this.numericUpDownNoReadImagePeriod.Size = new System.Drawing.Size(65, 20);
            this.numericUpDownNoReadImagePeriod.TabIndex = 5;
            // 
            // panelNoReadImageMode
            // 
            this.panelNoReadImageMode.Controls.Add(this.labelNoReadImageMode);
            this.panelNoReadImageMode.Controls.Add(this.comboBoxNoReadImageMode);
            this.panelNoReadImageMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNoReadImageMode.Location = new System.Drawing.Point(3, 13);
            this.panelNoReadImageMode.Name = "panelNoReadImageMode";
            this.panelNoReadImageMode.Size = new System.Drawing.Size(438, 31);
            this.panelNoReadImageMode.TabIndex = 65;
            // 
            // labelNoReadImageMode
            // 
            this.labelNoReadImageMode.AutoSize = true;
            this.labelNoReadImageMode.Location = new System.Drawing.Point(4, 9);
            this.labelNoReadImageMode.Name = "labelNoReadImageMode";
            this.labelNoReadImageMode.Size = new System.Drawing.Size(103, 13);
            this.labelNoReadImageMode.TabIndex = 53;
            this.labelNoReadImageMode.Text = "no-read image mode";
            // 
            // comboBoxNoReadImageMode
            // 
            this.comboBoxNoReadImageMode.DropDownHeight = 120;
            this.comboBoxNoReadImageMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNoReadImageMode.FormattingEnabled = true;
            this.comboBoxNoReadImageMode.IntegralHeight = false;
            this.comboBoxNoReadImageMode.Location = new System.Drawing.Point(251, 6);
            this.comboBoxNoReadImageMode.Name = "comboBoxNoReadImageMode";
            this.comboBoxNoReadImageMode.Size = new System.Drawing.Size(184, 21);
            this.comboBoxNoReadImageMode.TabIndex = 4;
            // 
            // panel3
            // 
            this.panel3.AutoSize = true;
            this.panel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel3.Controls.Add(this.groupBoxBufferSettings);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(450, 515);
            this.panel3.TabIndex = 65;
            // 
            // groupBoxBufferSettings
            // 
            this.groupBoxBufferSettings.AutoSize = true;
            this.groupBoxBufferSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBoxBufferSettings.BackColor = System.Drawing.SystemColors.Control;
            this.groupBoxBufferSettings.Controls.Add(this.panelBottom);
            this.groupBoxBufferSettings.Controls.Add(this.panelGoodReadMode);
            this.groupBoxBufferSettings.Controls.Add(this.panelNoReadMode);
            this.groupBoxBufferSettings.Controls.Add(this.panelTop);
            this.groupBoxBufferSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxBufferSettings.Location = new System.Drawing.Point(0, 0);
            this.groupBoxBufferSettings.Name = "groupBoxBufferSettings";
            this.groupBoxBufferSettings.Size = new System.Drawing.Size(450, 515);
            this.groupBoxBufferSettings.TabIndex = 59;
            this.groupBoxBufferSettings.TabStop = false;
            // 
            // panelGoodReadMode
            // 
            this.panelGoodReadMode.AutoSize = true;
            this.panelGoodReadMode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelGoodReadMode.Controls.Add(this.groupBoxReadMode);
            this.panelGoodReadMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGoodReadMode.Location = new System.Drawing.Point(3, 346);
            this.panelGoodReadMode.Margin = new System.Windows.Forms.Padding(0);
            this.panelGoodReadMode.Name = "panelGoodReadMode";
            this.panelGoodReadMode.Size = new System.Drawing.Size(444, 109);
            this.panelGoodReadMode.TabIndex = 10;
            // 
            // panelNoReadMode
            // 
            this.panelNoReadMode.AutoSize = true;
            this.panelNoReadMode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelNoReadMode.Controls.Add(this.groupBoxNoReadMode);
            this.panelNoReadMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNoReadMode.Location = new System.Drawing.Point(3, 175);
            this.panelNoReadMode.Margin = new System.Windows.Forms.Padding(0);
            this.panelNoReadMode.Name = "panelNoReadMode";
            this.panelNoReadMode.Size = new System.Drawing.Size(444, 171);
            this.panelNoReadMode.TabIndex = 45;
            // 
            // BufferSettings
            // 
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panel3);
            this.Name = "BufferSettings";
            this.Size = new System.Drawing.Size(450, 534);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelAvailableSetupToolSlots.ResumeLayout(false);
            this.panelAvailableSetupToolSlots.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAvailableSetupToolSlots)).EndInit();
            this.panelImageBufferMaxSize.ResumeLayout(false);
            this.panelImageBufferMaxSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownImageBufferMaxSize)).EndInit();
            this.panellImagesPerResultLimit.ResumeLayout(false);
            this.panellImagesPerResultLimit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownlImagesPerResultLimit)).EndInit();
            this.panelWhatImageToBufferForResult.ResumeLayout(false);
            this.panelWhatImageToBufferForResult.PerformLayout();
            this.panelWhatImagesToBuffer.ResumeLayout(false);
            this.panelWhatImagesToBuffer.PerformLayout();
            this.groupBoxReadMode.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGoodReadImageRateBurst)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGoodReadImageRateCount)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.groupBoxNoReadMode.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNoReadImageRateBurst)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNoReadImageRateCount)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNoReadImage)).EndInit();
            this.panelNoReadImagePeriod.ResumeLayout(false);
            this.panelNoReadImagePeriod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNoReadImagePeriod)).EndInit();
            this.panelNoReadImageMode.ResumeLayout(false);
            this.panelNoReadImageMode.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.groupBoxBufferSettings.ResumeLayout(false);
            this.groupBoxBufferSettings.PerformLayout();
            this.panelGoodReadMode.ResumeLayout(false);
            this.panelGoodReadMode.PerformLayout();
            this.panelNoReadMode.ResumeLayout(false);
            this.panelNoReadMode.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private string whatImagesToBufferPathId = "/Image lift/What images to buffer";
        private string allowBufferOverwritePathId = "/Image lift/Allow buffer overwrite";
        private string imageBufferSizePathId = "/Image lift/Image buffer size";
        private string imagePeriodPathId = "/Image lift/Image Period";
        private string deleteAfterTransferPathId = "/Image lift/Delete After Transfer";
        private string whatImagesToBufferForResultPathId = "/Image lift/Sub results to buffer";
        private string noReadImageModePathId = "/Image lift/Bad read image mode";
        private string imagesPerResultLimitPathId = "/Image lift/Max buffered images per result";
        private string noReadImagePathId = "/Image lift/Bad read image number";
        private string noReadImageRateCountPathId = "/Image lift/Bad read image rate count";
        private string noReadImageRateTimePathId = "/Image lift/Bad read image rate time";
        private string noReadImageRateBurstPathId = "/Image lift/Bad read image rate burst";
        private string goodReadImageModePathId = "/Image lift/Good read image mode";
        private string goodReadImageRateCountPathId = "/Image lift/Good read image rate count";
        private string goodReadImageRateTimePathId = "/Image lift/Good read image rate time";
        private string goodReadImageRateBurstPathId = "/Image lift/Good read image rate burst";
        private string resultImagesPathId = "/Decoder/Result images";

        #region Private Variables

        private int mBufferedImageCount = 0;

        private Label labelNoReadImageRateTime = new Label();
        private Label labelGoodReadImageRateTime = new Label();

        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter whatImagesToBufferParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter allowBufferOverwriteParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter imageBufferSizeParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter imagePeriodParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter deleteAfterTransferParameter;

        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter whatImagesToBufferForResultParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter noReadImageModeParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter imagesPerResultLimitParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter noReadImageParameter;

        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter noReadImageRateCountParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter noReadImageRateTimeParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter noReadImageRateBurstParameter;

        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter goodReadImageModeParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter goodReadImageRateCountParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter goodReadImageRateTimeParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter goodReadImageRateBurstParameter;

        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter resultImagesParameter;

        #endregion

        #region Events

        /// <summary>
        /// Invoke this event to report the CaptureSettings tab control that the user has selected to read the
        /// bufferd image count from the device in the buffer.
        /// </summary>
        internal event EventHandler ReadBufferedImageCount;

        private Dictionary<Cognex.GalnoRia.DataMan.DataObjects.Parameters.ContentParameter, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler> parameterDelegates;
        private Dictionary<Control, KeyEventHandler> keyDownEvents;
        private Dictionary<Control, EventHandler> leaveEvents;
        private Dictionary<Control, MouseEventHandler> mouseUpEvents;
        private Dictionary<ComboBox, EventHandler> selectedIndexChangedEvents;

        #endregion

        #region Constructors

        public BufferSettings()
        {
            InitializeComponent();
        }

        #endregion

        public override void SetLanguage()
        {
            this.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("ImageRecordPlaybackTabBuffer");
            this.labelImagesToBuffer.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblResultsToBuffer");
            this.checkBoxAllowBufferOverwrite.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("cbAllowBufferOverwrite");
            this.labelImageBufferMaxSize.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblImageBufferMaxSize");
            this.labelAvailableSetupToolSlots.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("availableForSetupToolDMCC");
            this.labelNoReadImagePeriod.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblNoReadImagePeriod");
            this.labelImagesToBufferForResult.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblImagesToBufferForResult");
            this.labelImagesPerResultLimit.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblImagesPerResultLimit");
            this.labelNoReadImageMode.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblNoReadImageMode");
            this.labelNoReadImageNumber.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("lblNoReadImageNumber");
            this.checkBoxDeleteAfterTransfer.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("cbDeleteAfterTransfer");
            this.buttonClearBuffer.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("btnClearImageBuffer");
            
            if (whatImagesToBufferParameter != null)
            {
                PaneUtils.InitEnumerationCombo(this.comboBoxWhatImagesToBuffer, this.whatImagesToBufferParameter);
            }
            if (whatImagesToBufferForResultParameter != null)
            {
                PaneUtils.InitEnumerationCombo(this.comboBoxWhatImageToBufferForResult, this.whatImagesToBufferForResultParameter);
            }
            if (noReadImageModeParameter != null)
            {
                PaneUtils.InitEnumerationCombo(this.comboBoxNoReadImageMode, this.noReadImageModeParameter);
            }

            labelNoReadImageRate.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("labelNoReadImageRate");
            labelNoReadImageRateTime.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("noReadImageRateTime");
            if (noReadImageRateTimeParameter != null)
            {
                PaneUtils.InitEnumerationCombo(this.comboBoxNoReadImageRateTime, this.noReadImageRateTimeParameter);
            }
            labelNoReadImageRateBurst.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("labelNoReadImageRateBurst");

            labelGoodReadImageMode.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("labelGoodReadImageMode");
            if (goodReadImageModeParameter != null)
            {
                PaneUtils.InitEnumerationCombo(this.comboBoxGoodReadImageMode, this.goodReadImageModeParameter);
            }
            labelGoodReadImageRate.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("labelGoodReadImageRate");
            labelGoodReadImageRateTime.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("goodReadImageRateTime");
            if (goodReadImageRateTimeParameter != null)
            {
                PaneUtils.InitEnumerationCombo(this.comboBoxGoodReadImageRateTime, this.goodReadImageRateTimeParameter);
            }
            labelGoodReadImageRateBurst.Text = Cognex.GalnoRia.DataMan.UI.Resources.UIResources.GetString("labelGoodReadImageRateBurst");
        }
        public ArrayList GetParameters()
        {
            return this.mContentParameters;
        }

        /// <summary>
        /// Fill in the UI controls based on the parameters in the manager's main setup.
        /// </summary>
        /// <param name="manager"></param>
        public void Init(Cognex.GalnoRia.DataMan.UIBase.ManagerBase manager)
        {
            mManager = manager;

            this.mContentParameters.Clear();
            ClearTableViewNodes();
            this.AddTableViewNode(new Cognex.GalnoRia.DataMan.UIBase.TableViewHeaderNode(this, 1));

            parameterDelegates = new Dictionary<Cognex.GalnoRia.DataMan.DataObjects.Parameters.ContentParameter, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler>();
            keyDownEvents = new Dictionary<Control, KeyEventHandler>();
            leaveEvents = new Dictionary<Control, EventHandler>();
            mouseUpEvents = new Dictionary<Control, MouseEventHandler>();
            selectedIndexChangedEvents = new Dictionary<ComboBox, EventHandler>();

            whatImagesToBufferParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObject(whatImagesToBufferPathId);
            InitComboBoxControl(comboBoxWhatImagesToBuffer, labelImagesToBuffer, whatImagesToBufferParameter);
            
            whatImagesToBufferForResultParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObject(whatImagesToBufferForResultPathId);
            InitComboBoxControl(comboBoxWhatImageToBufferForResult, labelImagesToBufferForResult, whatImagesToBufferForResultParameter);
            
            imagesPerResultLimitParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(imagesPerResultLimitPathId);
            InitNumericUpdownControl(numericUpDownlImagesPerResultLimit, labelImagesPerResultLimit, imagesPerResultLimitParameter);
            
            imageBufferSizeParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(imageBufferSizePathId);
            InitNumericUpdownControl(numericUpDownImageBufferMaxSize, labelImageBufferMaxSize, imageBufferSizeParameter);
            
            resultImagesParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(resultImagesPathId);
            InitNumericUpdownControl(numericUpDownAvailableSetupToolSlots, labelAvailableSetupToolSlots, resultImagesParameter);
            
            noReadImageModeParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObject(noReadImageModePathId);
            InitComboBoxControl(comboBoxNoReadImageMode, labelNoReadImageMode, noReadImageModeParameter);
            
            imagePeriodParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(imagePeriodPathId);
            InitNumericUpdownControl(numericUpDownNoReadImagePeriod, labelNoReadImagePeriod, imagePeriodParameter);

            noReadImageParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(noReadImagePathId);
            InitNumericUpdownControl(numericUpDownNoReadImage, labelNoReadImageNumber, noReadImageParameter);

            noReadImageRateCountParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(noReadImageRateCountPathId);
            InitNumericUpdownControl(numericUpDownNoReadImageRateCount, labelNoReadImageRate, noReadImageRateCountParameter);
            this.lableNoReadSlash.Visible = (noReadImageRateCountParameter != null);

            noReadImageRateTimeParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObject(noReadImageRateTimePathId);
            InitComboBoxControl(comboBoxNoReadImageRateTime, labelNoReadImageRateTime, noReadImageRateTimeParameter);

            noReadImageRateBurstParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(noReadImageRateBurstPathId);
            InitNumericUpdownControl(numericUpDownNoReadImageRateBurst, labelNoReadImageRateBurst, noReadImageRateBurstParameter);

            goodReadImageModeParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObject(goodReadImageModePathId);
            InitComboBoxControl(comboBoxGoodReadImageMode, labelGoodReadImageMode, goodReadImageModeParameter);

            goodReadImageRateCountParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(goodReadImageRateCountPathId);
            InitNumericUpdownControl(numericUpDownGoodReadImageRateCount, labelGoodReadImageRate, goodReadImageRateCountParameter);
            this.labelGoodReadSlash.Visible = (goodReadImageRateCountParameter != null);

            goodReadImageRateTimeParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter)mManager.SetupContainer.MainSetup.ContentDataObject(goodReadImageRateTimePathId);
            InitComboBoxControl(comboBoxGoodReadImageRateTime, labelGoodReadImageRateTime, goodReadImageRateTimeParameter);
            
            goodReadImageRateBurstParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter)mManager.SetupContainer.MainSetup.ContentDataObject(goodReadImageRateBurstPathId);
            InitNumericUpdownControl(numericUpDownGoodReadImageRateBurst, labelGoodReadImageRateBurst, goodReadImageRateBurstParameter);

            allowBufferOverwriteParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject(allowBufferOverwritePathId);            
            if (allowBufferOverwriteParameter == null) 
            {
                this.checkBoxAllowBufferOverwrite.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(allowBufferOverwriteParameter);
                this.AddTableViewNode(new Cognex.GalnoRia.DataMan.UIBase.TableViewBooleanNode(checkBoxAllowBufferOverwrite, allowBufferOverwriteParameter));

                this.checkBoxAllowBufferOverwrite.Visible = true;
                this.checkBoxAllowBufferOverwrite.Checked = allowBufferOverwriteParameter.Value;
                this.allowBufferOverwriteParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.allowBufferOverwriteParameter_ValueChanged);
            }

            deleteAfterTransferParameter = (Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter)mManager.SetupContainer.MainSetup.ContentDataObject(deleteAfterTransferPathId);
            if (deleteAfterTransferParameter == null) 
            {
                this.checkBoxDeleteAfterTransfer.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(deleteAfterTransferParameter);
                this.AddTableViewNode(new Cognex.GalnoRia.DataMan.UIBase.TableViewBooleanNode(checkBoxDeleteAfterTransfer, deleteAfterTransferParameter));
                
                this.checkBoxDeleteAfterTransfer.Visible = true;
                this.checkBoxDeleteAfterTransfer.Checked = deleteAfterTransferParameter.Value;
                this.deleteAfterTransferParameter.ValueChanged += new Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler(this.deleteAfterTransferParameter_ValueChanged);
            }

            SetClearBufferEnable();

            SubscribeDependentParams();
        }

        public void UnInit(Cognex.GalnoRia.DataMan.DataObjects.SetupTree setup, Cognex.GalnoRia.DataMan.UIBase.ManagerBase manager)
        {
            if (allowBufferOverwriteParameter != null)
            {
                allowBufferOverwriteParameter.ValueChanged -= this.allowBufferOverwriteParameter_ValueChanged;
            }
            if (deleteAfterTransferParameter != null)
            {
                deleteAfterTransferParameter.ValueChanged -= this.deleteAfterTransferParameter_ValueChanged;
            }

            foreach (KeyValuePair<Cognex.GalnoRia.DataMan.DataObjects.Parameters.ContentParameter, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler> pvch in parameterDelegates)
            {
                pvch.Key.ValueChanged -= pvch.Value;
            }

            foreach (KeyValuePair<Control, KeyEventHandler> keh in keyDownEvents)
            {
                keh.Key.KeyDown -= keh.Value;
            }
            foreach (KeyValuePair<Control, KeyEventHandler> keh in keyDownEvents)
            {
                keh.Key.KeyDown -= keh.Value;
            }

            foreach (KeyValuePair<Control, EventHandler> eh in leaveEvents)
            {
                eh.Key.Leave -= eh.Value;
            }

            foreach (KeyValuePair<Control, MouseEventHandler> meh in mouseUpEvents)
            {
                meh.Key.MouseUp -= meh.Value;
            }

            foreach (KeyValuePair<ComboBox, EventHandler> eh in selectedIndexChangedEvents)
            {
                eh.Key.SelectedIndexChanged -= eh.Value;
            }

            UnSubscribeDependentParams();

            ClearTableViewNodes();

            UnInitPaneTabPageBase();
        }

        #region Properties

        public int BufferedImageCount
        {
            get
            {
                return mBufferedImageCount;
            }
            set
            {
                mBufferedImageCount = value;
                SetClearBufferEnable();
            }
        }

        #endregion

        #region Clipboard Functions

        [System.ComponentModel.ReadOnly(true),
        System.ComponentModel.Browsable(false),
        System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."),
        ]
        public override void Cut()
        {
            if (!Visible) return;

            if (numericUpDownImageBufferMaxSize.SelectionLength > 0 && numericUpDownImageBufferMaxSize.Focused)
                numericUpDownImageBufferMaxSize.Cut();

            if (numericUpDownNoReadImagePeriod.SelectionLength > 0 && numericUpDownNoReadImagePeriod.Focused)
                numericUpDownNoReadImagePeriod.Cut();

            if (numericUpDownlImagesPerResultLimit.SelectionLength > 0 && numericUpDownlImagesPerResultLimit.Focused)
                numericUpDownlImagesPerResultLimit.Cut();
        }

        [System.ComponentModel.ReadOnly(true),
        System.ComponentModel.Browsable(false),
        System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."),
        ]
        public override void Copy()
        {
            if (!Visible) return;

            if (comboBoxWhatImagesToBuffer.Focused)
                System.Windows.Forms.Clipboard.SetDataObject(comboBoxWhatImagesToBuffer.Text, true);

            if (numericUpDownImageBufferMaxSize.SelectionLength > 0 && numericUpDownImageBufferMaxSize.Focused)
                numericUpDownImageBufferMaxSize.Copy();

            if (numericUpDownNoReadImagePeriod.SelectionLength > 0 && numericUpDownNoReadImagePeriod.Focused)
                numericUpDownNoReadImagePeriod.Copy();

            if (numericUpDownlImagesPerResultLimit.SelectionLength > 0 && numericUpDownlImagesPerResultLimit.Focused)
                numericUpDownlImagesPerResultLimit.Copy(); 
        }

        [System.ComponentModel.ReadOnly(true),
        System.ComponentModel.Browsable(false),
        System.ComponentModel.Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."),
        ]
        public override void Paste()
        {
            if (!Visible) return;

            if (System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(System.Windows.Forms.DataFormats.Text))
            {
                if (numericUpDownImageBufferMaxSize.Focused)
                    numericUpDownImageBufferMaxSize.Paste();

                if (numericUpDownNoReadImagePeriod.Focused)
                    numericUpDownNoReadImagePeriod.Paste();

                if (numericUpDownlImagesPerResultLimit.Focused)
                    numericUpDownlImagesPerResultLimit.Paste();
            }
        }
        #endregion


        /// <summary>
        /// Report that the user requested a buffer read from the device
        /// </summary>
        private void OnReadBufferedImageCount()
        {
            if (this.ReadBufferedImageCount != null)
                this.ReadBufferedImageCount(this, new EventArgs());
        }

        private void SetClearBufferEnable()
        {
            this.buttonClearBuffer.Enabled = (this.BufferedImageCount > 0);
        }

        protected override void paramToSubscribe_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
            if (mManager == null)
            {
                return;
            }

            if (whatImagesToBufferParameter != null)
            {
                this.comboBoxWhatImagesToBuffer.Visible = mManager.EvaluateExpression(whatImagesToBufferParameter.Show, whatImagesToBufferParameter);
                this.comboBoxWhatImagesToBuffer.Enabled = mManager.EvaluateExpression(whatImagesToBufferParameter.State, whatImagesToBufferParameter);
            }
            if (whatImagesToBufferForResultParameter != null)
            {
                this.panelWhatImageToBufferForResult.Visible = this.comboBoxWhatImageToBufferForResult.Visible = mManager.EvaluateExpression(whatImagesToBufferForResultParameter.Show, whatImagesToBufferForResultParameter);
                this.comboBoxWhatImageToBufferForResult.Enabled = mManager.EvaluateExpression(whatImagesToBufferForResultParameter.State, whatImagesToBufferForResultParameter);
            }
            else
            {
                panelWhatImageToBufferForResult.Visible = false;
            }
            if (noReadImageModeParameter != null)
            {
                this.panelNoReadMode.Visible = this.comboBoxNoReadImageMode.Visible = mManager.EvaluateExpression(noReadImageModeParameter.Show, noReadImageModeParameter);
                this.comboBoxNoReadImageMode.Enabled = mManager.EvaluateExpression(noReadImageModeParameter.State, noReadImageModeParameter);
            }
            else
            {
                panelNoReadMode.Visible = false;
            }
            if (allowBufferOverwriteParameter != null)
            {
                checkBoxAllowBufferOverwrite.Visible = mManager.EvaluateExpression(allowBufferOverwriteParameter.Show, allowBufferOverwriteParameter);
                checkBoxAllowBufferOverwrite.Enabled = mManager.EvaluateExpression(allowBufferOverwriteParameter.State, allowBufferOverwriteParameter);
            }
            if (imageBufferSizeParameter != null)
            {
                this.numericUpDownImageBufferMaxSize.Visible = mManager.EvaluateExpression(imageBufferSizeParameter.Show, imageBufferSizeParameter);
                this.numericUpDownImageBufferMaxSize.Enabled = mManager.EvaluateExpression(imageBufferSizeParameter.State, imageBufferSizeParameter);
            }
            if (resultImagesParameter != null)
            {
                this.numericUpDownAvailableSetupToolSlots.Visible = mManager.EvaluateExpression(resultImagesParameter.Show, resultImagesParameter);
                this.numericUpDownAvailableSetupToolSlots.Enabled = mManager.EvaluateExpression(resultImagesParameter.State, resultImagesParameter);
            }
            if (imagesPerResultLimitParameter != null)
            {
                this.panellImagesPerResultLimit.Visible = this.numericUpDownlImagesPerResultLimit.Visible = mManager.EvaluateExpression(imagesPerResultLimitParameter.Show, imagesPerResultLimitParameter);
                this.numericUpDownlImagesPerResultLimit.Enabled = mManager.EvaluateExpression(imagesPerResultLimitParameter.State, imagesPerResultLimitParameter);
            }
            else
            {
                panellImagesPerResultLimit.Visible = false;
            }
            if (imagePeriodParameter != null)
            {
                this.numericUpDownNoReadImagePeriod.Visible = mManager.EvaluateExpression(imagePeriodParameter.Show, imagePeriodParameter);
                this.numericUpDownNoReadImagePeriod.Enabled = mManager.EvaluateExpression(imagePeriodParameter.State, imagePeriodParameter);
            }
            if (noReadImageParameter != null)
            {
                this.numericUpDownNoReadImage.Visible = mManager.EvaluateExpression(noReadImageParameter.Show, noReadImageParameter);
                this.numericUpDownNoReadImage.Enabled = mManager.EvaluateExpression(noReadImageParameter.State, noReadImageParameter);
            }
            if (deleteAfterTransferParameter != null)
            {
                this.checkBoxDeleteAfterTransfer.Visible = mManager.EvaluateExpression(deleteAfterTransferParameter.Show, deleteAfterTransferParameter);
                this.checkBoxDeleteAfterTransfer.Enabled = mManager.EvaluateExpression(deleteAfterTransferParameter.State, deleteAfterTransferParameter);
            }
            if (noReadImageRateCountParameter != null)
            {
                this.numericUpDownNoReadImageRateCount.Visible = lableNoReadSlash.Visible = mManager.EvaluateExpression(noReadImageRateCountParameter.Show, noReadImageRateCountParameter);
                this.numericUpDownNoReadImageRateCount.Enabled = mManager.EvaluateExpression(noReadImageRateCountParameter.State, noReadImageRateCountParameter);
            }
            if (noReadImageRateTimeParameter != null)
            {
                this.comboBoxNoReadImageRateTime.Visible = mManager.EvaluateExpression(noReadImageRateTimeParameter.Show, noReadImageRateTimeParameter);
                this.comboBoxNoReadImageRateTime.Enabled = mManager.EvaluateExpression(noReadImageRateTimeParameter.State, noReadImageRateTimeParameter);
            }
            if (noReadImageRateBurstParameter != null)
            {
                this.numericUpDownNoReadImageRateBurst.Visible = mManager.EvaluateExpression(noReadImageRateBurstParameter.Show, noReadImageRateBurstParameter);
                this.numericUpDownNoReadImageRateBurst.Enabled = mManager.EvaluateExpression(noReadImageRateBurstParameter.State, noReadImageRateBurstParameter);
            }
            if (goodReadImageModeParameter != null)
            {
                this.comboBoxGoodReadImageMode.Visible = mManager.EvaluateExpression(goodReadImageModeParameter.Show, goodReadImageModeParameter);
                this.comboBoxGoodReadImageMode.Enabled = mManager.EvaluateExpression(goodReadImageModeParameter.State, goodReadImageModeParameter);
            }
            if (goodReadImageRateCountParameter != null)
            {
                this.numericUpDownGoodReadImageRateCount.Visible = labelGoodReadSlash.Visible = mManager.EvaluateExpression(goodReadImageRateCountParameter.Show, goodReadImageRateCountParameter);
                this.numericUpDownGoodReadImageRateCount.Enabled = mManager.EvaluateExpression(goodReadImageRateCountParameter.State, goodReadImageRateCountParameter);
            }
            if (goodReadImageRateTimeParameter != null)
            {
                this.comboBoxGoodReadImageRateTime.Visible = mManager.EvaluateExpression(goodReadImageRateTimeParameter.Show, goodReadImageRateTimeParameter);
                this.comboBoxGoodReadImageRateTime.Enabled = mManager.EvaluateExpression(goodReadImageRateTimeParameter.State, goodReadImageRateTimeParameter);
            }
            if (goodReadImageRateBurstParameter != null)
            {
                this.numericUpDownGoodReadImageRateBurst.Visible = mManager.EvaluateExpression(goodReadImageRateBurstParameter.Show, goodReadImageRateBurstParameter);
                this.numericUpDownGoodReadImageRateBurst.Enabled = mManager.EvaluateExpression(goodReadImageRateBurstParameter.State, goodReadImageRateBurstParameter);
            }
        }

        private void allowBufferOverwriteParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
             this.checkBoxAllowBufferOverwrite.Checked = this.allowBufferOverwriteParameter.Value;
        }
        
        private void deleteAfterTransferParameter_ValueChanged(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
        {
            this.checkBoxDeleteAfterTransfer.Checked = this.deleteAfterTransferParameter.Value;
        }

        private void checkBoxAllowBufferOverwrite_CheckedChanged(object sender, EventArgs e)
        {
            this.allowBufferOverwriteParameter.Value = this.checkBoxAllowBufferOverwrite.Checked;
        }

        private void checkBoxDeleteAfterTransfer_CheckedChanged(object sender, EventArgs e)
        {
            this.deleteAfterTransferParameter.Value = this.checkBoxDeleteAfterTransfer.Checked;
        }

        private void buttonClearBuffer_Click(object sender, EventArgs e)
        {
            Cognex.GalnoRia.DataMan.UIBase.ManagerBase.DeleteImageSlotsWorker worker = this.mManager.GetDeleteImageSlotsWorker();
            worker.Cancelled += new EventHandler(deleteImageSlotWorker_Completed);
            worker.Completed += new EventHandler(deleteImageSlotWorker_Completed);
            worker.Failed += new Cognex.GalnoRia.DataMan.DataObjects.TaskMessageHandler(deleteImageSlotWorker_Completed);
            worker.StartWorker();
        }

        private void deleteImageSlotWorker_Completed(object sender, EventArgs e)
        {
            OnReadBufferedImageCount();
            SetClearBufferEnable();
        }

        private void InitNumericUpdownControl(NumericUpDown control, Control label, Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter param)
        {
            if (param == null)
            {
                label.Visible = false;
                control.Visible = false;
                return;
            }
            label.Visible = true;
            control.Visible = true;

            mContentParameters.Add(param);

            this.AddTableViewNode(new Cognex.GalnoRia.DataMan.UIBase.TableViewIntegerNode(label, param));
            control.Maximum = (decimal)param.Max;
            control.Minimum = (decimal)param.Min;
            control.Increment = (decimal)param.Step;
            control.Value = (decimal)param.Value;

            Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler parameterDelegate = 
                delegate(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
                {
                    control.Value = (decimal)param.Value;
                };
            param.ValueChanged += parameterDelegate;
            parameterDelegates.Add(param, parameterDelegate);

            KeyEventHandler keyDown =
                delegate(object sender, KeyEventArgs e)
                {
                    if (e.KeyCode == Keys.Enter && param != null)
                    {
                        param.Value = (int)control.Value;
                    }
                };
            control.KeyDown += keyDown;
            keyDownEvents.Add(control, keyDown);

            EventHandler probableValueChangedHandler = 
                delegate(object sender, EventArgs e)
                {
                    if (param != null)
                    {
                        param.Value = (int)control.Value;
                    }

                    if (control.Text == "")
                    {
                        control.Text = control.Value.ToString();
                    }
                };
            control.Leave += probableValueChangedHandler;
            leaveEvents.Add(control, probableValueChangedHandler);

            MouseEventHandler mouseUp =
                delegate(object sender, MouseEventArgs e)
                {
                    if (param != null)
                    {
                        param.Value = (int)control.Value;
                    }
                };
            control.MouseUp += mouseUp;
            mouseUpEvents.Add(control, mouseUp);
        }

        private void InitComboBoxControl(ComboBox control, Control label, Cognex.GalnoRia.DataMan.DataObjects.Parameters.EnumerationParameter param)
        {
            if (param == null)
            {
                label.Visible = false;
                control.Visible = false;
                return;
            }
            label.Visible = true;
            label.Enabled = true;

            mContentParameters.Add(param);
            
            this.AddTableViewNode(new Cognex.GalnoRia.DataMan.UIBase.TableViewEnumerationNode(label, param));

            PaneUtils.InitEnumerationCombo(control, param);

            Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedHandler parameterDelegate =
                delegate(object sender, Cognex.GalnoRia.DataMan.DataObjects.Parameters.ParameterValueChangedEventArgs e)
                {
                    control.SelectedItem = param.Val2ItemLocalized[param.Value];
                };
            param.ValueChanged += parameterDelegate;
            parameterDelegates.Add(param, parameterDelegate);

            EventHandler selectedIndexHandler =
                delegate(object sender, EventArgs e)
                {
                    try
                    {
                        param.Value = (int)param.ItemLocalizedToVal[control.SelectedItem];
                    }
                    catch
                    {
                        control.SelectedItem = param.Val2ItemLocalized[param.Value];
                    }
                };
            control.SelectedIndexChanged += selectedIndexHandler;
            selectedIndexChangedEvents.Add(control, selectedIndexHandler);
        }
    }
}
