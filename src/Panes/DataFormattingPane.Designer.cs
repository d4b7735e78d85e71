namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    partial class DataFormattingPane
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( DataFormattingPane ) );
            this.panelBack = new System.Windows.Forms.Panel();
            this.groupBoxTest = new System.Windows.Forms.GroupBox();
            this.buttonTest = new System.Windows.Forms.Button();
            this.textBoxTest = new System.Windows.Forms.TextBox();
            this.groupBoxDataFormatting = new System.Windows.Forms.GroupBox();
            this.linkLabelScriptFormatting = new System.Windows.Forms.LinkLabel();
            this.panelBasicFormatting = new System.Windows.Forms.Panel();
            this.panel1D = new System.Windows.Forms.Panel();
            this.linkLabel1DStackedPostalPerlStyle = new System.Windows.Forms.LinkLabel();
            this.linkLabel1DStackedPostalStandard = new System.Windows.Forms.LinkLabel();
            this.checkBox1DStackedPostalPerlStyle = new System.Windows.Forms.CheckBox();
            this.checkBox1DStackedPostalStandard = new System.Windows.Forms.CheckBox();
            this.label1DStackedPostal = new System.Windows.Forms.Label();
            this.panelDotCode = new System.Windows.Forms.Panel();
            this.linkLabelDotCodePerlStyle = new System.Windows.Forms.LinkLabel();
            this.linkLabelDotCodeStandard = new System.Windows.Forms.LinkLabel();
            this.checkBoxDotCodePerlStyle = new System.Windows.Forms.CheckBox();
            this.checkBoxDotCodeStandard = new System.Windows.Forms.CheckBox();
            this.labelDotCode = new System.Windows.Forms.Label();
            this.panelQR = new System.Windows.Forms.Panel();
            this.linkLabelQRCodePerlStyle = new System.Windows.Forms.LinkLabel();
            this.linkLabelQRCodeStandard = new System.Windows.Forms.LinkLabel();
            this.checkBoxQRCodePerlStyle = new System.Windows.Forms.CheckBox();
            this.checkBoxQRCodeStandard = new System.Windows.Forms.CheckBox();
            this.labelQRCode = new System.Windows.Forms.Label();
            this.panelDM = new System.Windows.Forms.Panel();
            this.labelDataMatrix = new System.Windows.Forms.Label();
            this.checkBoxDataMatrixStandard = new System.Windows.Forms.CheckBox();
            this.linkLabelDataMatrixStandard = new System.Windows.Forms.LinkLabel();
            this.linkLabelDataMatrixPerlStyle = new System.Windows.Forms.LinkLabel();
            this.checkBoxDataMatrixPerlStyle = new System.Windows.Forms.CheckBox();
            this.panelUniversal = new System.Windows.Forms.Panel();
            this.linkLabelUniversalPerlStyle = new System.Windows.Forms.LinkLabel();
            this.linkLabelUniversalStandard = new System.Windows.Forms.LinkLabel();
            this.checkBoxUniversalPerlStyle = new System.Windows.Forms.CheckBox();
            this.checkBoxUniversalStandard = new System.Windows.Forms.CheckBox();
            this.labelUniversal = new System.Windows.Forms.Label();
            this.radioButtonScript = new System.Windows.Forms.RadioButton();
            this.radioButtonBasic = new System.Windows.Forms.RadioButton();
            this.panelBack.SuspendLayout();
            this.groupBoxTest.SuspendLayout();
            this.groupBoxDataFormatting.SuspendLayout();
            this.panelBasicFormatting.SuspendLayout();
            this.panel1D.SuspendLayout();
            this.panelDotCode.SuspendLayout();
            this.panelQR.SuspendLayout();
            this.panelDM.SuspendLayout();
            this.panelUniversal.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.Controls.Add(this.groupBoxTest);
            this.panelBack.Controls.Add(this.groupBoxDataFormatting);
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 32);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(464, 310);
            this.panelBack.TabIndex = 4;
            // 
            // groupBoxTest
            // 
            this.groupBoxTest.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxTest.Controls.Add(this.buttonTest);
            this.groupBoxTest.Controls.Add(this.textBoxTest);
            this.groupBoxTest.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxTest.Location = new System.Drawing.Point(0, 201);
            this.groupBoxTest.Name = "groupBoxTest";
            this.groupBoxTest.Size = new System.Drawing.Size(464, 109);
            this.groupBoxTest.TabIndex = 1;
            this.groupBoxTest.TabStop = false;
            // 
            // buttonTest
            // 
            this.buttonTest.Enabled = false;
            this.buttonTest.Location = new System.Drawing.Point(34, 30);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(75, 23);
            this.buttonTest.TabIndex = 4;
            this.buttonTest.Text = "test";
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // textBoxTest
            // 
            this.textBoxTest.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTest.Location = new System.Drawing.Point(126, 32);
            this.textBoxTest.Multiline = true;
            this.textBoxTest.Name = "textBoxTest";
            this.textBoxTest.ReadOnly = true;
            this.textBoxTest.Size = new System.Drawing.Size(304, 49);
            this.textBoxTest.TabIndex = 5;
            // 
            // groupBoxDataFormatting
            // 
            this.groupBoxDataFormatting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDataFormatting.Controls.Add(this.linkLabelScriptFormatting);
            this.groupBoxDataFormatting.Controls.Add(this.panelBasicFormatting);
            this.groupBoxDataFormatting.Controls.Add(this.radioButtonScript);
            this.groupBoxDataFormatting.Controls.Add(this.radioButtonBasic);
            this.groupBoxDataFormatting.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxDataFormatting.Location = new System.Drawing.Point(0, 0);
            this.groupBoxDataFormatting.Name = "groupBoxDataFormatting";
            this.groupBoxDataFormatting.Size = new System.Drawing.Size(464, 195);
            this.groupBoxDataFormatting.TabIndex = 0;
            this.groupBoxDataFormatting.TabStop = false;
            // 
            // linkLabelScriptFormatting
            // 
            this.linkLabelScriptFormatting.AutoSize = true;
            this.linkLabelScriptFormatting.Location = new System.Drawing.Point(50, 167);
            this.linkLabelScriptFormatting.Name = "linkLabelScriptFormatting";
            this.linkLabelScriptFormatting.Size = new System.Drawing.Size(113, 13);
            this.linkLabelScriptFormatting.TabIndex = 24;
            this.linkLabelScriptFormatting.TabStop = true;
            this.linkLabelScriptFormatting.Text = "script-based formatting";
            this.linkLabelScriptFormatting.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelScriptFormatting_LinkClicked);
            // 
            // panelBasicFormatting
            // 
            this.panelBasicFormatting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBasicFormatting.AutoSize = true;
            this.panelBasicFormatting.Controls.Add(this.panel1D);
            this.panelBasicFormatting.Controls.Add(this.panelDotCode);
            this.panelBasicFormatting.Controls.Add(this.panelQR);
            this.panelBasicFormatting.Controls.Add(this.panelDM);
            this.panelBasicFormatting.Controls.Add(this.panelUniversal);
            this.panelBasicFormatting.Location = new System.Drawing.Point(53, 42);
            this.panelBasicFormatting.Name = "panelBasicFormatting";
            this.panelBasicFormatting.Size = new System.Drawing.Size(402, 101);
            this.panelBasicFormatting.TabIndex = 4;
            // 
            // panel1D
            // 
            this.panel1D.Controls.Add(this.linkLabel1DStackedPostalPerlStyle);
            this.panel1D.Controls.Add(this.linkLabel1DStackedPostalStandard);
            this.panel1D.Controls.Add(this.checkBox1DStackedPostalPerlStyle);
            this.panel1D.Controls.Add(this.checkBox1DStackedPostalStandard);
            this.panel1D.Controls.Add(this.label1DStackedPostal);
            this.panel1D.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1D.Location = new System.Drawing.Point(0, 80);
            this.panel1D.Name = "panel1D";
            this.panel1D.Size = new System.Drawing.Size(402, 20);
            this.panel1D.TabIndex = 30;
            // 
            // linkLabel1DStackedPostalPerlStyle
            // 
            this.linkLabel1DStackedPostalPerlStyle.AutoSize = true;
            this.linkLabel1DStackedPostalPerlStyle.Location = new System.Drawing.Point(326, 4);
            this.linkLabel1DStackedPostalPerlStyle.Name = "linkLabel1DStackedPostalPerlStyle";
            this.linkLabel1DStackedPostalPerlStyle.Size = new System.Drawing.Size(48, 13);
            this.linkLabel1DStackedPostalPerlStyle.TabIndex = 31;
            this.linkLabel1DStackedPostalPerlStyle.TabStop = true;
            this.linkLabel1DStackedPostalPerlStyle.Text = "perl-style";
            this.linkLabel1DStackedPostalPerlStyle.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1DStackedPostalPerlStyle_LinkClicked);
            // 
            // linkLabel1DStackedPostalStandard
            // 
            this.linkLabel1DStackedPostalStandard.AutoSize = true;
            this.linkLabel1DStackedPostalStandard.Location = new System.Drawing.Point(215, 4);
            this.linkLabel1DStackedPostalStandard.Name = "linkLabel1DStackedPostalStandard";
            this.linkLabel1DStackedPostalStandard.Size = new System.Drawing.Size(48, 13);
            this.linkLabel1DStackedPostalStandard.TabIndex = 30;
            this.linkLabel1DStackedPostalStandard.TabStop = true;
            this.linkLabel1DStackedPostalStandard.Text = "standard";
            this.linkLabel1DStackedPostalStandard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1DStackedPostalStandard_LinkClicked);
            // 
            // checkBox1DStackedPostalPerlStyle
            // 
            this.checkBox1DStackedPostalPerlStyle.AutoSize = true;
            this.checkBox1DStackedPostalPerlStyle.Location = new System.Drawing.Point(310, 3);
            this.checkBox1DStackedPostalPerlStyle.Name = "checkBox1DStackedPostalPerlStyle";
            this.checkBox1DStackedPostalPerlStyle.Size = new System.Drawing.Size(15, 14);
            this.checkBox1DStackedPostalPerlStyle.TabIndex = 29;
            this.checkBox1DStackedPostalPerlStyle.UseVisualStyleBackColor = true;
            this.checkBox1DStackedPostalPerlStyle.CheckedChanged += new System.EventHandler(this.checkBoxAdvancedFormattingEnabled_CheckedChanged);
            // 
            // checkBox1DStackedPostalStandard
            // 
            this.checkBox1DStackedPostalStandard.AutoSize = true;
            this.checkBox1DStackedPostalStandard.Location = new System.Drawing.Point(199, 3);
            this.checkBox1DStackedPostalStandard.Name = "checkBox1DStackedPostalStandard";
            this.checkBox1DStackedPostalStandard.Size = new System.Drawing.Size(15, 14);
            this.checkBox1DStackedPostalStandard.TabIndex = 28;
            this.checkBox1DStackedPostalStandard.UseVisualStyleBackColor = true;
            this.checkBox1DStackedPostalStandard.CheckedChanged += new System.EventHandler(this.checkBoxFormattingEnabled_CheckedChanged);
            // 
            // label1DStackedPostal
            // 
            this.label1DStackedPostal.AutoSize = true;
            this.label1DStackedPostal.Location = new System.Drawing.Point(3, 4);
            this.label1DStackedPostal.Name = "label1DStackedPostal";
            this.label1DStackedPostal.Size = new System.Drawing.Size(107, 13);
            this.label1DStackedPostal.TabIndex = 27;
            this.label1DStackedPostal.Text = "1d / stacked / postal";
            // 
            // panelDotCode
            // 
            this.panelDotCode.Controls.Add(this.linkLabelDotCodePerlStyle);
            this.panelDotCode.Controls.Add(this.linkLabelDotCodeStandard);
            this.panelDotCode.Controls.Add(this.checkBoxDotCodePerlStyle);
            this.panelDotCode.Controls.Add(this.checkBoxDotCodeStandard);
            this.panelDotCode.Controls.Add(this.labelDotCode);
            this.panelDotCode.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDotCode.Location = new System.Drawing.Point(0, 60);
            this.panelDotCode.Name = "panelDotCode";
            this.panelDotCode.Size = new System.Drawing.Size(402, 20);
            this.panelDotCode.TabIndex = 31;
            // 
            // linkLabelDotCodePerlStyle
            // 
            this.linkLabelDotCodePerlStyle.AutoSize = true;
            this.linkLabelDotCodePerlStyle.Location = new System.Drawing.Point(326, 4);
            this.linkLabelDotCodePerlStyle.Name = "linkLabelDotCodePerlStyle";
            this.linkLabelDotCodePerlStyle.Size = new System.Drawing.Size(48, 13);
            this.linkLabelDotCodePerlStyle.TabIndex = 30;
            this.linkLabelDotCodePerlStyle.TabStop = true;
            this.linkLabelDotCodePerlStyle.Text = "perl-style";
            this.linkLabelDotCodePerlStyle.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDotCodePerlStyle_LinkClicked);
            // 
            // linkLabelDotCodeStandard
            // 
            this.linkLabelDotCodeStandard.AutoSize = true;
            this.linkLabelDotCodeStandard.Location = new System.Drawing.Point(215, 4);
            this.linkLabelDotCodeStandard.Name = "linkLabelDotCodeStandard";
            this.linkLabelDotCodeStandard.Size = new System.Drawing.Size(48, 13);
            this.linkLabelDotCodeStandard.TabIndex = 29;
            this.linkLabelDotCodeStandard.TabStop = true;
            this.linkLabelDotCodeStandard.Text = "standard";
            this.linkLabelDotCodeStandard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDotCodeStandard_LinkClicked);
            // 
            // checkBoxDotCodePerlStyle
            // 
            this.checkBoxDotCodePerlStyle.AutoSize = true;
            this.checkBoxDotCodePerlStyle.Location = new System.Drawing.Point(310, 3);
            this.checkBoxDotCodePerlStyle.Name = "checkBoxDotCodePerlStyle";
            this.checkBoxDotCodePerlStyle.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDotCodePerlStyle.TabIndex = 28;
            this.checkBoxDotCodePerlStyle.UseVisualStyleBackColor = true;
            this.checkBoxDotCodePerlStyle.CheckedChanged += new System.EventHandler(this.checkBoxAdvancedFormattingEnabled_CheckedChanged);
            // 
            // checkBoxDotCodeStandard
            // 
            this.checkBoxDotCodeStandard.AutoSize = true;
            this.checkBoxDotCodeStandard.Location = new System.Drawing.Point(199, 3);
            this.checkBoxDotCodeStandard.Name = "checkBoxDotCodeStandard";
            this.checkBoxDotCodeStandard.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDotCodeStandard.TabIndex = 27;
            this.checkBoxDotCodeStandard.UseVisualStyleBackColor = true;
            this.checkBoxDotCodeStandard.CheckedChanged += new System.EventHandler(this.checkBoxFormattingEnabled_CheckedChanged);
            // 
            // labelDotCode
            // 
            this.labelDotCode.AutoSize = true;
            this.labelDotCode.Location = new System.Drawing.Point(3, 4);
            this.labelDotCode.Name = "labelDotCode";
            this.labelDotCode.Size = new System.Drawing.Size(46, 13);
            this.labelDotCode.TabIndex = 26;
            this.labelDotCode.Text = "dotcode";
            // 
            // panelQR
            // 
            this.panelQR.AutoSize = true;
            this.panelQR.Controls.Add(this.linkLabelQRCodePerlStyle);
            this.panelQR.Controls.Add(this.linkLabelQRCodeStandard);
            this.panelQR.Controls.Add(this.checkBoxQRCodePerlStyle);
            this.panelQR.Controls.Add(this.checkBoxQRCodeStandard);
            this.panelQR.Controls.Add(this.labelQRCode);
            this.panelQR.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelQR.Location = new System.Drawing.Point(0, 40);
            this.panelQR.Name = "panelQR";
            this.panelQR.Size = new System.Drawing.Size(402, 20);
            this.panelQR.TabIndex = 30;
            // 
            // linkLabelQRCodePerlStyle
            // 
            this.linkLabelQRCodePerlStyle.AutoSize = true;
            this.linkLabelQRCodePerlStyle.Location = new System.Drawing.Point(326, 4);
            this.linkLabelQRCodePerlStyle.Name = "linkLabelQRCodePerlStyle";
            this.linkLabelQRCodePerlStyle.Size = new System.Drawing.Size(48, 13);
            this.linkLabelQRCodePerlStyle.TabIndex = 30;
            this.linkLabelQRCodePerlStyle.TabStop = true;
            this.linkLabelQRCodePerlStyle.Text = "perl-style";
            this.linkLabelQRCodePerlStyle.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelQRCodePerlStyle_LinkClicked);
            // 
            // linkLabelQRCodeStandard
            // 
            this.linkLabelQRCodeStandard.AutoSize = true;
            this.linkLabelQRCodeStandard.Location = new System.Drawing.Point(215, 4);
            this.linkLabelQRCodeStandard.Name = "linkLabelQRCodeStandard";
            this.linkLabelQRCodeStandard.Size = new System.Drawing.Size(48, 13);
            this.linkLabelQRCodeStandard.TabIndex = 29;
            this.linkLabelQRCodeStandard.TabStop = true;
            this.linkLabelQRCodeStandard.Text = "standard";
            this.linkLabelQRCodeStandard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelQRCodeStandard_LinkClicked);
            // 
            // checkBoxQRCodePerlStyle
            // 
            this.checkBoxQRCodePerlStyle.AutoSize = true;
            this.checkBoxQRCodePerlStyle.Location = new System.Drawing.Point(310, 3);
            this.checkBoxQRCodePerlStyle.Name = "checkBoxQRCodePerlStyle";
            this.checkBoxQRCodePerlStyle.Size = new System.Drawing.Size(15, 14);
            this.checkBoxQRCodePerlStyle.TabIndex = 28;
            this.checkBoxQRCodePerlStyle.UseVisualStyleBackColor = true;
            this.checkBoxQRCodePerlStyle.CheckedChanged += new System.EventHandler(this.checkBoxAdvancedFormattingEnabled_CheckedChanged);
            // 
            // checkBoxQRCodeStandard
            // 
            this.checkBoxQRCodeStandard.AutoSize = true;
            this.checkBoxQRCodeStandard.Location = new System.Drawing.Point(199, 3);
            this.checkBoxQRCodeStandard.Name = "checkBoxQRCodeStandard";
            this.checkBoxQRCodeStandard.Size = new System.Drawing.Size(15, 14);
            this.checkBoxQRCodeStandard.TabIndex = 27;
            this.checkBoxQRCodeStandard.UseVisualStyleBackColor = true;
            this.checkBoxQRCodeStandard.CheckedChanged += new System.EventHandler(this.checkBoxFormattingEnabled_CheckedChanged);
            // 
            // labelQRCode
            // 
            this.labelQRCode.AutoSize = true;
            this.labelQRCode.Location = new System.Drawing.Point(3, 4);
            this.labelQRCode.Name = "labelQRCode";
            this.labelQRCode.Size = new System.Drawing.Size(43, 13);
            this.labelQRCode.TabIndex = 26;
            this.labelQRCode.Text = "qr code";
            // 
            // panelDM
            // 
            this.panelDM.Controls.Add(this.labelDataMatrix);
            this.panelDM.Controls.Add(this.checkBoxDataMatrixStandard);
            this.panelDM.Controls.Add(this.linkLabelDataMatrixStandard);
            this.panelDM.Controls.Add(this.linkLabelDataMatrixPerlStyle);
            this.panelDM.Controls.Add(this.checkBoxDataMatrixPerlStyle);
            this.panelDM.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDM.Location = new System.Drawing.Point(0, 20);
            this.panelDM.Name = "panelDM";
            this.panelDM.Size = new System.Drawing.Size(402, 20);
            this.panelDM.TabIndex = 29;
            // 
            // labelDataMatrix
            // 
            this.labelDataMatrix.AutoSize = true;
            this.labelDataMatrix.Location = new System.Drawing.Point(3, 4);
            this.labelDataMatrix.Name = "labelDataMatrix";
            this.labelDataMatrix.Size = new System.Drawing.Size(58, 13);
            this.labelDataMatrix.TabIndex = 4;
            this.labelDataMatrix.Text = "data matrix";
            // 
            // checkBoxDataMatrixStandard
            // 
            this.checkBoxDataMatrixStandard.AutoSize = true;
            this.checkBoxDataMatrixStandard.Location = new System.Drawing.Point(199, 3);
            this.checkBoxDataMatrixStandard.Name = "checkBoxDataMatrixStandard";
            this.checkBoxDataMatrixStandard.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDataMatrixStandard.TabIndex = 9;
            this.checkBoxDataMatrixStandard.UseVisualStyleBackColor = true;
            this.checkBoxDataMatrixStandard.CheckedChanged += new System.EventHandler(this.checkBoxFormattingEnabled_CheckedChanged);
            // 
            // linkLabelDataMatrixStandard
            // 
            this.linkLabelDataMatrixStandard.AutoSize = true;
            this.linkLabelDataMatrixStandard.Location = new System.Drawing.Point(215, 4);
            this.linkLabelDataMatrixStandard.Name = "linkLabelDataMatrixStandard";
            this.linkLabelDataMatrixStandard.Size = new System.Drawing.Size(48, 13);
            this.linkLabelDataMatrixStandard.TabIndex = 20;
            this.linkLabelDataMatrixStandard.TabStop = true;
            this.linkLabelDataMatrixStandard.Text = "standard";
            this.linkLabelDataMatrixStandard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDataMatrixStandard_LinkClicked);
            // 
            // linkLabelDataMatrixPerlStyle
            // 
            this.linkLabelDataMatrixPerlStyle.AutoSize = true;
            this.linkLabelDataMatrixPerlStyle.Location = new System.Drawing.Point(326, 4);
            this.linkLabelDataMatrixPerlStyle.Name = "linkLabelDataMatrixPerlStyle";
            this.linkLabelDataMatrixPerlStyle.Size = new System.Drawing.Size(48, 13);
            this.linkLabelDataMatrixPerlStyle.TabIndex = 24;
            this.linkLabelDataMatrixPerlStyle.TabStop = true;
            this.linkLabelDataMatrixPerlStyle.Text = "perl-style";
            this.linkLabelDataMatrixPerlStyle.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDataMatrixPerlStyle_LinkClicked);
            // 
            // checkBoxDataMatrixPerlStyle
            // 
            this.checkBoxDataMatrixPerlStyle.AutoSize = true;
            this.checkBoxDataMatrixPerlStyle.Location = new System.Drawing.Point(310, 3);
            this.checkBoxDataMatrixPerlStyle.Name = "checkBoxDataMatrixPerlStyle";
            this.checkBoxDataMatrixPerlStyle.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDataMatrixPerlStyle.TabIndex = 17;
            this.checkBoxDataMatrixPerlStyle.UseVisualStyleBackColor = true;
            this.checkBoxDataMatrixPerlStyle.CheckedChanged += new System.EventHandler(this.checkBoxAdvancedFormattingEnabled_CheckedChanged);
            // 
            // panelUniversal
            // 
            this.panelUniversal.Controls.Add(this.linkLabelUniversalPerlStyle);
            this.panelUniversal.Controls.Add(this.linkLabelUniversalStandard);
            this.panelUniversal.Controls.Add(this.checkBoxUniversalPerlStyle);
            this.panelUniversal.Controls.Add(this.checkBoxUniversalStandard);
            this.panelUniversal.Controls.Add(this.labelUniversal);
            this.panelUniversal.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelUniversal.Location = new System.Drawing.Point(0, 0);
            this.panelUniversal.Name = "panelUniversal";
            this.panelUniversal.Size = new System.Drawing.Size(402, 20);
            this.panelUniversal.TabIndex = 27;
            // 
            // linkLabelUniversalPerlStyle
            // 
            this.linkLabelUniversalPerlStyle.AutoSize = true;
            this.linkLabelUniversalPerlStyle.Location = new System.Drawing.Point(326, 4);
            this.linkLabelUniversalPerlStyle.Name = "linkLabelUniversalPerlStyle";
            this.linkLabelUniversalPerlStyle.Size = new System.Drawing.Size(48, 13);
            this.linkLabelUniversalPerlStyle.TabIndex = 28;
            this.linkLabelUniversalPerlStyle.TabStop = true;
            this.linkLabelUniversalPerlStyle.Text = "perl-style";
            this.linkLabelUniversalPerlStyle.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUniversalPerlStyle_LinkClicked);
            // 
            // linkLabelUniversalStandard
            // 
            this.linkLabelUniversalStandard.AutoSize = true;
            this.linkLabelUniversalStandard.Location = new System.Drawing.Point(215, 4);
            this.linkLabelUniversalStandard.Name = "linkLabelUniversalStandard";
            this.linkLabelUniversalStandard.Size = new System.Drawing.Size(48, 13);
            this.linkLabelUniversalStandard.TabIndex = 25;
            this.linkLabelUniversalStandard.TabStop = true;
            this.linkLabelUniversalStandard.Text = "standard";
            this.linkLabelUniversalStandard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUniversalStandard_LinkClicked);
            // 
            // checkBoxUniversalPerlStyle
            // 
            this.checkBoxUniversalPerlStyle.AutoSize = true;
            this.checkBoxUniversalPerlStyle.Location = new System.Drawing.Point(310, 3);
            this.checkBoxUniversalPerlStyle.Name = "checkBoxUniversalPerlStyle";
            this.checkBoxUniversalPerlStyle.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUniversalPerlStyle.TabIndex = 27;
            this.checkBoxUniversalPerlStyle.UseVisualStyleBackColor = true;
            this.checkBoxUniversalPerlStyle.CheckedChanged += new System.EventHandler(this.checkBoxAdvancedFormattingEnabled_CheckedChanged);
            // 
            // checkBoxUniversalStandard
            // 
            this.checkBoxUniversalStandard.AutoSize = true;
            this.checkBoxUniversalStandard.Location = new System.Drawing.Point(199, 3);
            this.checkBoxUniversalStandard.Name = "checkBoxUniversalStandard";
            this.checkBoxUniversalStandard.Size = new System.Drawing.Size(15, 14);
            this.checkBoxUniversalStandard.TabIndex = 26;
            this.checkBoxUniversalStandard.UseVisualStyleBackColor = true;
            this.checkBoxUniversalStandard.CheckedChanged += new System.EventHandler(this.checkBoxFormattingEnabled_CheckedChanged);
            // 
            // labelUniversal
            // 
            this.labelUniversal.AutoSize = true;
            this.labelUniversal.Location = new System.Drawing.Point(3, 4);
            this.labelUniversal.Name = "labelUniversal";
            this.labelUniversal.Size = new System.Drawing.Size(49, 13);
            this.labelUniversal.TabIndex = 24;
            this.labelUniversal.Text = "universal";
            // 
            // radioButtonScript
            // 
            this.radioButtonScript.AutoSize = true;
            this.radioButtonScript.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonScript.ForeColor = System.Drawing.Color.Blue;
            this.radioButtonScript.Location = new System.Drawing.Point(34, 167);
            this.radioButtonScript.Name = "radioButtonScript";
            this.radioButtonScript.Size = new System.Drawing.Size(14, 13);
            this.radioButtonScript.TabIndex = 2;
            this.radioButtonScript.TabStop = true;
            this.radioButtonScript.UseVisualStyleBackColor = true;
            this.radioButtonScript.CheckedChanged += new System.EventHandler(this.radioButtonScript_CheckedChanged);
            // 
            // radioButtonBasic
            // 
            this.radioButtonBasic.AutoSize = true;
            this.radioButtonBasic.Location = new System.Drawing.Point(34, 19);
            this.radioButtonBasic.Name = "radioButtonBasic";
            this.radioButtonBasic.Size = new System.Drawing.Size(99, 17);
            this.radioButtonBasic.TabIndex = 1;
            this.radioButtonBasic.TabStop = true;
            this.radioButtonBasic.Text = "basic formatting";
            this.radioButtonBasic.UseVisualStyleBackColor = true;
            this.radioButtonBasic.CheckedChanged += new System.EventHandler(this.radioButtonBasic_CheckedChanged);
            // 
            // DataFormattingPane
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.panelBack);
            this.MaximumSize = new System.Drawing.Size(464, 568);
            this.MenuItemIcon = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIcon")));
            this.MenuItemIconGr = ((System.Drawing.Icon)(resources.GetObject("$this.MenuItemIconGr")));
            this.Name = "DataFormattingPane";
            this.Size = new System.Drawing.Size(464, 342);
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.panelBack.ResumeLayout(false);
            this.groupBoxTest.ResumeLayout(false);
            this.groupBoxTest.PerformLayout();
            this.groupBoxDataFormatting.ResumeLayout(false);
            this.groupBoxDataFormatting.PerformLayout();
            this.panelBasicFormatting.ResumeLayout(false);
            this.panelBasicFormatting.PerformLayout();
            this.panel1D.ResumeLayout(false);
            this.panel1D.PerformLayout();
            this.panelDotCode.ResumeLayout(false);
            this.panelDotCode.PerformLayout();
            this.panelQR.ResumeLayout(false);
            this.panelQR.PerformLayout();
            this.panelDM.ResumeLayout(false);
            this.panelDM.PerformLayout();
            this.panelUniversal.ResumeLayout(false);
            this.panelUniversal.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelBack;
        private System.Windows.Forms.GroupBox groupBoxDataFormatting;
        private System.Windows.Forms.RadioButton radioButtonScript;
        private System.Windows.Forms.RadioButton radioButtonBasic;
        private System.Windows.Forms.Panel panelBasicFormatting;
        private System.Windows.Forms.Label labelDataMatrix;
        private System.Windows.Forms.CheckBox checkBoxDataMatrixStandard;
        private System.Windows.Forms.LinkLabel linkLabelDataMatrixStandard;
        private System.Windows.Forms.CheckBox checkBoxDataMatrixPerlStyle;
        private System.Windows.Forms.LinkLabel linkLabelDataMatrixPerlStyle;
        private System.Windows.Forms.GroupBox groupBoxTest;
        private System.Windows.Forms.Button buttonTest;
        private System.Windows.Forms.TextBox textBoxTest;
        private System.Windows.Forms.LinkLabel linkLabelScriptFormatting;
        private System.Windows.Forms.Panel panelDM;
        private System.Windows.Forms.Panel panelUniversal;
        private System.Windows.Forms.LinkLabel linkLabelUniversalPerlStyle;
        private System.Windows.Forms.LinkLabel linkLabelUniversalStandard;
        private System.Windows.Forms.CheckBox checkBoxUniversalPerlStyle;
        private System.Windows.Forms.CheckBox checkBoxUniversalStandard;
        private System.Windows.Forms.Label labelUniversal;
        private System.Windows.Forms.Panel panel1D;
        private System.Windows.Forms.LinkLabel linkLabel1DStackedPostalPerlStyle;
        private System.Windows.Forms.LinkLabel linkLabel1DStackedPostalStandard;
        private System.Windows.Forms.CheckBox checkBox1DStackedPostalPerlStyle;
        private System.Windows.Forms.CheckBox checkBox1DStackedPostalStandard;
        private System.Windows.Forms.Label label1DStackedPostal;
        private System.Windows.Forms.Panel panelQR;
        private System.Windows.Forms.LinkLabel linkLabelQRCodePerlStyle;
        private System.Windows.Forms.LinkLabel linkLabelQRCodeStandard;
        private System.Windows.Forms.CheckBox checkBoxQRCodePerlStyle;
        private System.Windows.Forms.CheckBox checkBoxQRCodeStandard;
        private System.Windows.Forms.Label labelQRCode;
        private System.Windows.Forms.Panel panelDotCode;
        private System.Windows.Forms.LinkLabel linkLabelDotCodePerlStyle;
        private System.Windows.Forms.LinkLabel linkLabelDotCodeStandard;
        private System.Windows.Forms.CheckBox checkBoxDotCodePerlStyle;
        private System.Windows.Forms.CheckBox checkBoxDotCodeStandard;
        private System.Windows.Forms.Label labelDotCode;
    }
}
