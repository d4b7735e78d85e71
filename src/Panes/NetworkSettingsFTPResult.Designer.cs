namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    partial class NetworkSettingsFTPResult
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.panelFTPResult = new System.Windows.Forms.Panel();
            this.groupBoxFTPResult = new System.Windows.Forms.GroupBox();
            this.checkBoxAppend = new System.Windows.Forms.CheckBox();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.labelFileName = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.textBoxUsername = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelUsername = new System.Windows.Forms.Label();
            this.numericUpDownPort = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.labelColon = new System.Windows.Forms.Label();
            this.textBoxServerName = new System.Windows.Forms.TextBox();
            this.labelServerAddress = new System.Windows.Forms.Label();
            this.checkBoxFTPResult = new System.Windows.Forms.CheckBox();
            this.errorProviderDomainName = new System.Windows.Forms.ErrorProvider(this.components);
            this.panelFTPResult.SuspendLayout();
            this.groupBoxFTPResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderDomainName)).BeginInit();
            this.SuspendLayout();
            // 
            // panelFTPResult
            // 
            this.panelFTPResult.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelFTPResult.Controls.Add(this.groupBoxFTPResult);
            this.panelFTPResult.Location = new System.Drawing.Point(3, 3);
            this.panelFTPResult.Name = "panelFTPResult";
            this.panelFTPResult.Size = new System.Drawing.Size(426, 171);
            this.panelFTPResult.TabIndex = 13;
            // 
            // groupBoxFTPResult
            // 
            this.groupBoxFTPResult.Controls.Add(this.checkBoxAppend);
            this.groupBoxFTPResult.Controls.Add(this.textBoxFileName);
            this.groupBoxFTPResult.Controls.Add(this.labelFileName);
            this.groupBoxFTPResult.Controls.Add(this.textBoxPassword);
            this.groupBoxFTPResult.Controls.Add(this.textBoxUsername);
            this.groupBoxFTPResult.Controls.Add(this.labelPassword);
            this.groupBoxFTPResult.Controls.Add(this.labelUsername);
            this.groupBoxFTPResult.Controls.Add(this.numericUpDownPort);
            this.groupBoxFTPResult.Controls.Add(this.labelColon);
            this.groupBoxFTPResult.Controls.Add(this.textBoxServerName);
            this.groupBoxFTPResult.Controls.Add(this.labelServerAddress);
            this.groupBoxFTPResult.Controls.Add(this.checkBoxFTPResult);
            this.groupBoxFTPResult.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxFTPResult.Location = new System.Drawing.Point(3, 3);
            this.groupBoxFTPResult.Name = "groupBoxFTPResult";
            this.groupBoxFTPResult.Size = new System.Drawing.Size(420, 165);
            this.groupBoxFTPResult.TabIndex = 2;
            this.groupBoxFTPResult.TabStop = false;
            // 
            // checkBoxAppend
            // 
            this.checkBoxAppend.AutoSize = true;
            this.checkBoxAppend.Location = new System.Drawing.Point(27, 129);
            this.checkBoxAppend.Name = "checkBoxAppend";
            this.checkBoxAppend.Size = new System.Drawing.Size(63, 17);
            this.checkBoxAppend.TabIndex = 15;
            this.checkBoxAppend.Text = "Append";
            this.checkBoxAppend.UseVisualStyleBackColor = true;
            this.checkBoxAppend.CheckedChanged += new System.EventHandler(this.checkBoxAppend_CheckedChanged);
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.Location = new System.Drawing.Point(157, 100);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Size = new System.Drawing.Size(175, 20);
            this.textBoxFileName.TabIndex = 14;
            this.textBoxFileName.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxFileName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxFileName_KeyDown);
            this.textBoxFileName.Leave += new System.EventHandler(this.textBoxFileName_Leave);
            this.textBoxFileName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFileName_KeyPress);
            // 
            // labelFileName
            // 
            this.labelFileName.AutoSize = true;
            this.labelFileName.Location = new System.Drawing.Point(24, 103);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(57, 13);
            this.labelFileName.TabIndex = 13;
            this.labelFileName.Text = "File Name:";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(157, 74);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new System.Drawing.Size(175, 20);
            this.textBoxPassword.TabIndex = 11;
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.textBoxPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPassword_KeyDown);
            this.textBoxPassword.Leave += new System.EventHandler(this.textBoxPassword_Leave);
            // 
            // textBoxUsername
            // 
            this.textBoxUsername.Enabled = false;
            this.textBoxUsername.Location = new System.Drawing.Point(157, 48);
            this.textBoxUsername.Name = "textBoxUsername";
            this.textBoxUsername.Size = new System.Drawing.Size(175, 20);
            this.textBoxUsername.TabIndex = 10;
            this.textBoxUsername.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxUsername_KeyDown);
            this.textBoxUsername.Leave += new System.EventHandler(this.textBoxUsername_Leave);
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(24, 77);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(56, 13);
            this.labelPassword.TabIndex = 9;
            this.labelPassword.Text = "Password:";
            // 
            // labelUsername
            // 
            this.labelUsername.AutoSize = true;
            this.labelUsername.Location = new System.Drawing.Point(24, 51);
            this.labelUsername.Name = "labelUsername";
            this.labelUsername.Size = new System.Drawing.Size(58, 13);
            this.labelUsername.TabIndex = 8;
            this.labelUsername.Text = "Username:";
            // 
            // numericUpDownPort
            // 
            this.numericUpDownPort.Location = new System.Drawing.Point(271, 22);
            this.numericUpDownPort.Name = "numericUpDownPort";
            this.numericUpDownPort.Size = new System.Drawing.Size(61, 20);
            this.numericUpDownPort.TabIndex = 7;
            this.numericUpDownPort.Leave += new System.EventHandler(this.numericUpDownPort_Leave);
            this.numericUpDownPort.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownPort_MouseUp);
            this.numericUpDownPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownPort_KeyDown);
            // 
            // labelColon
            // 
            this.labelColon.AutoSize = true;
            this.labelColon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelColon.Location = new System.Drawing.Point(255, 25);
            this.labelColon.Name = "labelColon";
            this.labelColon.Size = new System.Drawing.Size(11, 13);
            this.labelColon.TabIndex = 6;
            this.labelColon.Text = ":";
            // 
            // textBoxServerName
            // 
            this.textBoxServerName.Location = new System.Drawing.Point(157, 22);
            this.textBoxServerName.Name = "textBoxServerName";
            this.textBoxServerName.Size = new System.Drawing.Size(92, 20);
            this.textBoxServerName.TabIndex = 5;
            this.textBoxServerName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxServerName_KeyDown);
            this.textBoxServerName.Leave += new System.EventHandler(this.textBoxServerName_Leave);
            // 
            // labelServerAddress
            // 
            this.labelServerAddress.AutoSize = true;
            this.labelServerAddress.Location = new System.Drawing.Point(24, 25);
            this.labelServerAddress.Name = "labelServerAddress";
            this.labelServerAddress.Size = new System.Drawing.Size(82, 13);
            this.labelServerAddress.TabIndex = 4;
            this.labelServerAddress.Text = "Server Address:";
            // 
            // checkBoxFTPResult
            // 
            this.checkBoxFTPResult.AutoSize = true;
            this.checkBoxFTPResult.Location = new System.Drawing.Point(11, -1);
            this.checkBoxFTPResult.Name = "checkBoxFTPResult";
            this.checkBoxFTPResult.Size = new System.Drawing.Size(79, 17);
            this.checkBoxFTPResult.TabIndex = 3;
            this.checkBoxFTPResult.Text = "FTP Result";
            this.checkBoxFTPResult.UseVisualStyleBackColor = true;
            this.checkBoxFTPResult.CheckedChanged += new System.EventHandler(this.checkBoxFTPResult_CheckedChanged);
            // 
            // errorProviderDomainName
            // 
            this.errorProviderDomainName.ContainerControl = this;
            // 
            // NetworkSettingsFTPResult
            // 
            this.Controls.Add(this.panelFTPResult);
            this.Name = "NetworkSettingsFTPResult";
            this.Size = new System.Drawing.Size(432, 177);
            this.panelFTPResult.ResumeLayout(false);
            this.groupBoxFTPResult.ResumeLayout(false);
            this.groupBoxFTPResult.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderDomainName)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private string FTPResultEnabledPathId = "/Communication/Protocols/FTP/Result Transfer/Enabled";
        private string serverNamePathId = "/Communication/Protocols/FTP/Result Transfer/Server Name";
        private string serverPortPathId = "/Communication/Protocols/FTP/Result Transfer/Server Port";
        private string usernamePathId = "/Communication/Protocols/FTP/Result Transfer/User Name";
        private string passwordPathId = "/Communication/Protocols/FTP/Result Transfer/User Password";
        private string filenamePathId = "/Communication/Protocols/FTP/Result Transfer/File Name";
        private string appendPathId = "/Communication/Protocols/FTP/Result Transfer/Append";
        
        private System.Windows.Forms.Panel panelFTPResult;
        private System.Windows.Forms.GroupBox groupBoxFTPResult;
        private System.Windows.Forms.CheckBox checkBoxAppend;
        private System.Windows.Forms.TextBox textBoxFileName;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.TextBox textBoxUsername;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Label labelUsername;
        private Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown numericUpDownPort;
        private System.Windows.Forms.Label labelColon;
        private System.Windows.Forms.TextBox textBoxServerName;
        private System.Windows.Forms.Label labelServerAddress;
        private System.Windows.Forms.ErrorProvider errorProviderDomainName;
        private System.Windows.Forms.CheckBox checkBoxFTPResult;
        private DataObjects.SetupTree mSetup;
        private System.Windows.Forms.Label labelPort;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter FTPResultEnabledParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.TextParameter serverNameParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.IntegerParameter serverPortParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.TextParameter usernameParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.TextParameter passwordParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.TextParameter filenameParameter;
        private Cognex.GalnoRia.DataMan.DataObjects.Parameters.BooleanParameter appendParameter;
    }
}
