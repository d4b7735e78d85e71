/*
 * Binds a pane for sending images over FTP to device parameters that are looked up by path in the
 * manager's main setup tree. Init looks up each parameter, hides the controls of any parameter the
 * device lacks, copies present values into the controls, registers table-view nodes and subscribes
 * to each parameter's ValueChanged. UnInit removes those subscriptions, so it has to be paired
 * with Init. Values flow both ways: the parameter ValueChanged handlers push values into controls,
 * while Return, Leave, MouseUp and CheckedChanged handlers write control contents back into the
 * parameters. paramToSubscribe_ValueChanged re-evaluates each parameter's Show and State
 * expressions to toggle visibility and enabling, and the file-name suffix label is rebuilt from
 * the image format and the max append value.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/// <summary>
	/// This pane allows the user to configure the network settings for FTP image settings. 
	/// </summary>
	public class NetworkSettingsFTPImage : PaneTabPageBase
	{
		#region PARAMTERS AND PATHIDS
		/// <summary>
		/// Each path id names a device parameter in the main setup tree. The paired field holds the
		/// parameter Init finds at that path, or null when the device has none. That null check
		/// decides whether the matching controls are shown and whether handlers are subscribed.
		/// </summary>
		string FTPImageEnabledPathId = "/Communication/Protocols/FTP/Image Transfer/Enabled";
		BooleanParameter FTPImageEnabledParameter;
		string serverNamePathId = "/Communication/Protocols/FTP/Image Transfer/Server Name";
		TextParameter serverNameParameter;
		string serverPortPathId = "/Communication/Protocols/FTP/Image Transfer/Server Port";
		IntegerParameter serverPortParameter;
		string usernamePathId = "/Communication/Protocols/FTP/Image Transfer/User Name";
		TextParameter usernameParameter;
		string passwordPathId = "/Communication/Protocols/FTP/Image Transfer/User Password";
		TextParameter passwordParameter;
		string customizeFilenamePathId = "/Communication/Protocols/FTP/Image Transfer/Customize Filename";
		BooleanParameter customizeFilenameParameter;
		string filenamePathId = "/Communication/Protocols/FTP/Image Transfer/File Name";
		TextParameter filenameParameter;
		/// <summary>
		/// The image format sits outside the FTP branch of the tree. It is only read to build the
		/// extension label, and it is never added to mContentParameters or given a table-view node.
		/// </summary>
		string imageFormatPathId = "/Graphic/Image format";
		EnumerationParameter imageFormatParameter;
		string pathPathId = "/Communication/Protocols/FTP/Image Transfer/Path";
		TextParameter pathParameter;
		string maxAppendValuePathId = "/Communication/Protocols/FTP/Image Transfer/Max Append Value";
		IntegerParameter maxAppendValueParameter;
		string imagesToSendPathId = "/Communication/Protocols/FTP/Image Transfer/Images To Send";
		EnumerationParameter imagesToSendParameter;
		#endregion PARAMETERS AND PATHIDS

		private Panel panelFTPImage;
		private CheckBox checkBoxFTPImage;
		private CustomNumericUpDown numericUpDownPort;
		private Label labelColon;
		private TextBox textBoxServerName;
		private Label labelServerAddress;
		private TextBox textBoxPassword;
		private TextBox textBoxUsername;
		private Label labelPassword;
		private Label labelUsername;
		private GroupBox groupBoxFTPImage;
		private GroupBox groupBoxFileName;
		private RadioButton radioButtonServerGeneratedFileName;
		private RadioButton radioButtonCustomFileName;
		private Label labelFileName;
		private CustomNumericUpDown numericUpDownMaxAppendValue;
		private Label labelMaxAppendValue;
		private Label labelExtension;
		private TextBox textBoxFileName;
		private Button buttonSelect;
		private TextBox textBoxPath;
		private Label labelPath;
		private ComboBox comboBoxImagesToSend;
		/// <summary>
		/// Marks textBoxServerName when its text is neither a valid domain name nor an IP address.
		/// It is set from Init, the server name handlers and the enabled-parameter handler.
		/// </summary>
		private ErrorProvider errorProviderDomainName;
		private Label labelImagesToSend;
		#region OTHER VARIABLES
		/// <summary>
		/// Holds the setup tree passed to Init; within this pane it is only stored.
		/// </summary>
		private SetupTree mSetup;
		/// <summary>
		/// Created in Init only after the device capability check passes; buttonSelect_Click uses
		/// it.
		/// </summary>
		private FolderBrowserDialog folderBrowserDialog;
		/// <summary>
		/// Created in the constructor and never added to Controls. It is the label the port
		/// table-view node is tied to, and SetLanguage gives it localized text.
		/// </summary>
		private Label labelPort;
		private System.ComponentModel.IContainer components;
		#endregion OTHER VARIABLES

		/// <summary>Releases all resources used by this control.</summary>
		protected override void Dispose(bool disposing)
		{ 
			// Owned components are disposed only on an explicit Dispose call; on the finalizer
			// path (disposing false) only the base class cleanup runs.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Visual Studio Generated

		/// <summary>
		/// Designer-built layout and event wiring. The handlers wired here carry values from
		/// controls into parameters. The numeric ranges and values set here are defaults that Init
		/// overwrites when the matching parameter exists. buttonSelect starts hidden.
		/// textBoxUsername starts disabled until paramToSubscribe_ValueChanged sets Enabled from
		/// the username parameter's State expression.
		/// </summary>
		private void InitializeComponent()
		{ 
			components = new System.ComponentModel.Container();
			panelFTPImage = new Panel();
			groupBoxFTPImage = new GroupBox();
			comboBoxImagesToSend = new ComboBox();
			labelImagesToSend = new Label();
			groupBoxFileName = new GroupBox();
			buttonSelect = new Button();
			textBoxPath = new TextBox();
			labelPath = new Label();
			numericUpDownMaxAppendValue = new CustomNumericUpDown();
			labelMaxAppendValue = new Label();
			labelExtension = new Label();
			textBoxFileName = new TextBox();
			labelFileName = new Label();
			radioButtonServerGeneratedFileName = new RadioButton();
			radioButtonCustomFileName = new RadioButton();
			textBoxPassword = new TextBox();
			textBoxUsername = new TextBox();
			labelPassword = new Label();
			labelUsername = new Label();
			numericUpDownPort = new CustomNumericUpDown();
			labelColon = new Label();
			textBoxServerName = new TextBox();
			labelServerAddress = new Label();
			checkBoxFTPImage = new CheckBox();
			errorProviderDomainName = new ErrorProvider( components );
			panelFTPImage.SuspendLayout();
			groupBoxFTPImage.SuspendLayout();
			groupBoxFileName.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxAppendValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderDomainName)).BeginInit();
			this.SuspendLayout();
			// 
			// panelFTPImage
			// 
			panelFTPImage.Anchor = AnchorStyles.Top;
			panelFTPImage.Controls.Add( groupBoxFTPImage );
			panelFTPImage.Location = new Point( 3, 3 );
			panelFTPImage.Name = "panelFTPImage";
			panelFTPImage.Size = new Size( 426, 319 );
			panelFTPImage.TabIndex = 12;
			// 
			// groupBoxFTPImage
			// 
			groupBoxFTPImage.Controls.Add( comboBoxImagesToSend );
			groupBoxFTPImage.Controls.Add( labelImagesToSend );
			groupBoxFTPImage.Controls.Add( groupBoxFileName );
			groupBoxFTPImage.Controls.Add( textBoxPassword );
			groupBoxFTPImage.Controls.Add( textBoxUsername );
			groupBoxFTPImage.Controls.Add( labelPassword );
			groupBoxFTPImage.Controls.Add( labelUsername );
			groupBoxFTPImage.Controls.Add( numericUpDownPort );
			groupBoxFTPImage.Controls.Add( labelColon );
			groupBoxFTPImage.Controls.Add( textBoxServerName );
			groupBoxFTPImage.Controls.Add( labelServerAddress );
			groupBoxFTPImage.Controls.Add( checkBoxFTPImage );
			groupBoxFTPImage.ForeColor = SystemColors.ControlText;
			groupBoxFTPImage.Location = new Point( 3, 3 );
			groupBoxFTPImage.Name = "groupBoxFTPImage";
			groupBoxFTPImage.Size = new System.Drawing.Size( 420, 313 );
			groupBoxFTPImage.TabIndex = 2;
			groupBoxFTPImage.TabStop = false;
			// 
			// comboBoxImagesToSend
			// 
			comboBoxImagesToSend.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxImagesToSend.FormattingEnabled = true;
			comboBoxImagesToSend.Items.AddRange( new object[] {
			"All",
			"No read",
			"Read"} );
			comboBoxImagesToSend.Location = new Point( 157, 278 );
			comboBoxImagesToSend.Name = "comboBoxImagesToSend";
			comboBoxImagesToSend.Size = new Size( 146, 21 );
			comboBoxImagesToSend.TabIndex = 14;
			comboBoxImagesToSend.SelectedIndexChanged += new System.EventHandler( this.comboBoxImagesToSend_SelectedIndexChanged );
			// 
			// labelImagesToSend
			// 
			labelImagesToSend.AutoSize = true;
			labelImagesToSend.Location = new Point( 24, 281 );
			labelImagesToSend.Name = "labelImagesToSend";
			labelImagesToSend.Size = new Size( 84, 13 );
			labelImagesToSend.TabIndex = 13;
			labelImagesToSend.Text = "Images to Send:";
			// 
			// groupBoxFileName
			// 
			groupBoxFileName.Controls.Add( buttonSelect );
			groupBoxFileName.Controls.Add( textBoxPath );
			groupBoxFileName.Controls.Add( labelPath );
			groupBoxFileName.Controls.Add( numericUpDownMaxAppendValue );
			groupBoxFileName.Controls.Add( labelMaxAppendValue );
			groupBoxFileName.Controls.Add( labelExtension );
			groupBoxFileName.Controls.Add( textBoxFileName );
			groupBoxFileName.Controls.Add( labelFileName );
			groupBoxFileName.Controls.Add( radioButtonServerGeneratedFileName );
			groupBoxFileName.Controls.Add( radioButtonCustomFileName );
			groupBoxFileName.ForeColor = SystemColors.ControlText;
			groupBoxFileName.Location = new Point( 16, 103 );
			groupBoxFileName.Name = "groupBoxFileName";
			groupBoxFileName.Size = new Size( 385, 161 );
			groupBoxFileName.TabIndex = 12;
			groupBoxFileName.TabStop = false;
			groupBoxFileName.Text = "File Name";
			// 
			// buttonSelect
			// 
			buttonSelect.Location = new Point( 293, 124 );
			buttonSelect.Name = "buttonSelect";
			buttonSelect.Size = new Size( 76, 20 );
			buttonSelect.TabIndex = 9;
			buttonSelect.Text = "Select";
			buttonSelect.UseVisualStyleBackColor = true;
			buttonSelect.Visible = false;
			buttonSelect.Click += new System.EventHandler( this.buttonSelect_Click );
			// 
			// textBoxPath
			// 
			textBoxPath.Location = new Point( 141, 124 );
			textBoxPath.Name = "textBoxPath";
			textBoxPath.Size = new Size( 175, 20 );
			textBoxPath.TabIndex = 8;
			textBoxPath.KeyDown += new KeyEventHandler( this.textBoxPath_KeyDown );
			textBoxPath.Leave += new System.EventHandler( this.textBoxPath_Leave );
			textBoxPath.KeyPress += new KeyPressEventHandler( this.textBoxPath_KeyPress );
			// 
			// labelPath
			// 
			labelPath.AutoSize = true;
			labelPath.Location = new Point( 39, 127 );
			labelPath.Name = "labelPath";
			labelPath.Size = new Size( 32, 13 );
			labelPath.TabIndex = 7;
			labelPath.Text = "Path:";
			// 
			// numericUpDownMaxAppendValue
			// 
			numericUpDownMaxAppendValue.Location = new Point( 190, 72 );
			numericUpDownMaxAppendValue.Maximum = new decimal( new int[] {
			65535,
			0,
			0,
			0} );
			numericUpDownMaxAppendValue.Name = "numericUpDownMaxAppendValue";
			numericUpDownMaxAppendValue.Size = new Size( 56, 20 );
			numericUpDownMaxAppendValue.TabIndex = 6;
			numericUpDownMaxAppendValue.Value = new decimal( new int[] {
			22222,
			0,
			0,
			0} );
			numericUpDownMaxAppendValue.Leave += new System.EventHandler( this.numericUpDownMaxAppendValue_Leave );
			numericUpDownMaxAppendValue.MouseUp += new MouseEventHandler( this.numericUpDownMaxAppendValue_MouseUp );
			numericUpDownMaxAppendValue.KeyDown += new KeyEventHandler( this.numericUpDownMaxAppendValue_KeyDown );
			// 
			// labelMaxAppendValue
			// 
			labelMaxAppendValue.AutoSize = true;
			labelMaxAppendValue.Location = new Point( 39, 75 );
			labelMaxAppendValue.Name = "labelMaxAppendValue";
			labelMaxAppendValue.Size = new Size( 100, 13 );
			labelMaxAppendValue.TabIndex = 5;
			labelMaxAppendValue.Text = "Max Append Value:";
			// 
			// labelExtension
			// 
			labelExtension.AutoSize = true;
			labelExtension.Location = new Point( 320, 49 );
			labelExtension.Name = "labelExtension";
			labelExtension.Size = new Size( 60, 13 );
			labelExtension.TabIndex = 4;
			labelExtension.Text = "00001.bmp";
			// 
			// textBoxFileName
			// 
			textBoxFileName.Location = new Point( 141, 46 );
			textBoxFileName.Name = "textBoxFileName";
			textBoxFileName.Size = new Size( 175, 20 );
			textBoxFileName.TabIndex = 3;
			textBoxFileName.TextAlign = HorizontalAlignment.Right;
			textBoxFileName.KeyDown += new KeyEventHandler( this.textBoxFileName_KeyDown );
			textBoxFileName.Leave += new System.EventHandler( this.textBoxFileName_Leave );
			textBoxFileName.KeyPress += new KeyPressEventHandler( this.textBoxFileName_KeyPress );
			// 
			// labelFileName
			// 
			labelFileName.AutoSize = true;
			labelFileName.Location = new Point( 39, 49 );
			labelFileName.Name = "labelFileName";
			labelFileName.Size = new Size( 57, 13 );
			labelFileName.TabIndex = 2;
			labelFileName.Text = "File Name:";
			// 
			// radioButtonServerGeneratedFileName
			// 
			radioButtonServerGeneratedFileName.AutoSize = true;
			radioButtonServerGeneratedFileName.Location = new Point( 15, 101 );
			radioButtonServerGeneratedFileName.Name = "radioButtonServerGeneratedFileName";
			radioButtonServerGeneratedFileName.Size = new Size( 159, 17 );
			radioButtonServerGeneratedFileName.TabIndex = 1;
			radioButtonServerGeneratedFileName.TabStop = true;
			radioButtonServerGeneratedFileName.Text = "Server Generated File Name";
			radioButtonServerGeneratedFileName.UseVisualStyleBackColor = true;
			radioButtonServerGeneratedFileName.CheckedChanged += new System.EventHandler( this.radioButtonServerGeneratedFileName_CheckedChanged );
			// 
			// radioButtonCustomFileName
			// 
			radioButtonCustomFileName.AutoSize = true;
			radioButtonCustomFileName.Location = new Point( 15, 23 );
			radioButtonCustomFileName.Name = "radioButtonCustomFileName";
			radioButtonCustomFileName.Size = new Size( 110, 17 );
			radioButtonCustomFileName.TabIndex = 0;
			radioButtonCustomFileName.TabStop = true;
			radioButtonCustomFileName.Text = "Custom File Name";
			radioButtonCustomFileName.UseVisualStyleBackColor = true;
			radioButtonCustomFileName.CheckedChanged += new System.EventHandler( this.radioButtonCustomFileName_CheckedChanged );
			// 
			// textBoxPassword
			// 
			textBoxPassword.Location = new Point( 157, 74 );
			textBoxPassword.Name = "textBoxPassword";
			textBoxPassword.Size = new Size( 175, 20 );
			textBoxPassword.TabIndex = 11;
			textBoxPassword.UseSystemPasswordChar = true;
			textBoxPassword.KeyDown += new KeyEventHandler( this.textBoxPassword_KeyDown );
			textBoxPassword.Leave += new System.EventHandler( this.textBoxPassword_Leave );
			// 
			// textBoxUsername
			// 
			textBoxUsername.Enabled = false;
			textBoxUsername.Location = new Point( 157, 48 );
			textBoxUsername.Name = "textBoxUsername";
			textBoxUsername.Size = new Size( 175, 20 );
			textBoxUsername.TabIndex = 10;
			textBoxUsername.KeyDown += new KeyEventHandler( this.textBoxUsername_KeyDown );
			textBoxUsername.Leave += new System.EventHandler( this.textBoxUsername_Leave );
			// 
			// labelPassword
			// 
			labelPassword.AutoSize = true;
			labelPassword.Location = new Point( 24, 77 );
			labelPassword.Name = "labelPassword";
			labelPassword.Size = new Size( 56, 13 );
			labelPassword.TabIndex = 9;
			labelPassword.Text = "Password:";
			// 
			// labelUsername
			// 
			labelUsername.AutoSize = true;
			labelUsername.Location = new Point( 24, 51 );
			labelUsername.Name = "labelUsername";
			labelUsername.Size = new Size( 58, 13 );
			labelUsername.TabIndex = 8;
			labelUsername.Text = "Username:";
			// 
			// numericUpDownPort
			// 
			numericUpDownPort.Location = new Point( 271, 22 );
			numericUpDownPort.Name = "numericUpDownPort";
			numericUpDownPort.Size = new Size( 61, 20 );
			numericUpDownPort.TabIndex = 7;
			numericUpDownPort.Leave += new System.EventHandler( this.numericUpDownPort_Leave );
			numericUpDownPort.MouseUp += new MouseEventHandler( this.numericUpDownPort_MouseUp );
			numericUpDownPort.KeyDown += new KeyEventHandler( this.numericUpDownPort_KeyDown );
			// 
			// labelColon
			// 
			labelColon.AutoSize = true;
			labelColon.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)) );
			labelColon.Location = new Point( 255, 25 );
			labelColon.Name = "labelColon";
			labelColon.Size = new Size( 11, 13 );
			labelColon.TabIndex = 6;
			labelColon.Text = ":";
			// 
			// textBoxServerName
			// 
			textBoxServerName.Location = new Point( 157, 22 );
			textBoxServerName.Name = "textBoxServerName";
			textBoxServerName.Size = new Size( 92, 20 );
			textBoxServerName.TabIndex = 5;
			textBoxServerName.KeyDown += new KeyEventHandler( this.textBoxServerName_KeyDown );
			textBoxServerName.Leave += new System.EventHandler( this.textBoxServerName_Leave );
			// 
			// labelServerAddress
			// 
			labelServerAddress.AutoSize = true;
			labelServerAddress.Location = new Point( 24, 25 );
			labelServerAddress.Name = "labelServerAddress";
			labelServerAddress.Size = new Size( 82, 13 );
			labelServerAddress.TabIndex = 4;
			labelServerAddress.Text = "Server Address:";
			// 
			// checkBoxFTPImage
			// 
			checkBoxFTPImage.AutoSize = true;
			checkBoxFTPImage.Location = new Point( 11, -1 );
			checkBoxFTPImage.Name = "checkBoxFTPImage";
			checkBoxFTPImage.Size = new Size( 78, 17 );
			checkBoxFTPImage.TabIndex = 3;
			checkBoxFTPImage.Text = "FTP Image";
			checkBoxFTPImage.UseVisualStyleBackColor = true;
			checkBoxFTPImage.CheckedChanged += new System.EventHandler( this.checkBoxFTPImage_CheckedChanged );
			// 
			// errorProviderDomainName
			// 
			errorProviderDomainName.ContainerControl = this;
			// 
			// NetworkSettingsFTPImage
			// 
			this.Controls.Add( panelFTPImage );
			this.Name = "NetworkSettingsFTPImage";
			this.Size = new Size( 432, 325 );
			panelFTPImage.ResumeLayout( false );
			groupBoxFTPImage.ResumeLayout( false );
			groupBoxFTPImage.PerformLayout();
			groupBoxFileName.ResumeLayout( false );
			groupBoxFileName.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxAppendValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProviderDomainName)).EndInit();
			this.ResumeLayout( false );

		}
		#endregion Visual Studio Generated

		#region Constructors

		///<summary>Constructor.</summary>
		public NetworkSettingsFTPImage()
		{
			// Builds the designer layout first. labelPort is created afterwards but still before
			// SetLanguage or Init can reference it.
			InitializeComponent();
			// Use this for "port" because 
			// the designer does not 
			// synchronize while laying out nud and label.
			labelPort = new Label();
		}

		#endregion Constructors

		#region Methods
		/// <summary>
		/// Set the text in the label controls to the proper language.
		/// </summary>
		public override void SetLanguage()
		{
			// Replaces the designer's English text with localized strings, including the text of
			// labelPort, which is never displayed on the pane itself.
			Text = UIResources.GetString( "NetworkSettingsTabFTPImage" );
			checkBoxFTPImage.Text = UIResources.GetString( "cbFTPImage" );
			labelServerAddress.Text = UIResources.GetString( "lblServerAddress" );
			labelPort.Text = UIResources.GetString( "lblPort" );
			labelUsername.Text = UIResources.GetString( "lblPasswordDialogUsername" );
			labelPassword.Text = UIResources.GetString( "lblPasswordDialogPassword" );
			groupBoxFileName.Text = UIResources.GetString( "gbFileName" );
			radioButtonCustomFileName.Text = UIResources.GetString( "rbCustomFileName" );
			radioButtonServerGeneratedFileName.Text = UIResources.GetString( "rbServerGeneratedFileName" );
			labelFileName.Text = UIResources.GetString( "lblFileName" );
			labelMaxAppendValue.Text = UIResources.GetString( "lblMaxAppendValue" );
			labelPath.Text = UIResources.GetString( "lblPath" );
			labelImagesToSend.Text = UIResources.GetString( "lblImagesToSend" );
			buttonSelect.Text = UIResources.GetString( "btnSelect" );
			// Repopulates the combo with localized items, but only after Init has found the
			// images-to-send parameter. Before Init, or on devices without that parameter, the
			// designer's item list stays.
			if( imagesToSendParameter != null )
			{
				PaneUtils.InitEnumerationCombo( comboBoxImagesToSend, imagesToSendParameter );
                }
            }

		/// <summary>
		/// Returns an array of ContentParameters affected by this pane
		/// </summary>
		/// <returns>An array of ContentDataObjects</returns>
		public ArrayList GetParameters() { return mContentParameters; }
		/// <summary>
		/// Builds the suffix shown after the file name box as the zero-padded first index, a dot
		/// and the file extension. For maxAppendValue 22222 the text "22222" has 5 digits, so the
		/// pad width is 4, giving "00001." and, for bitmap, "00001.bmp". For 9 the pad width is 0,
		/// giving "1.". For 0 no index appears and the result is "." plus the extension.
		/// </summary>
		private string ExtenstionFromFormat( int maxAppendValue )
		{
			// Starts from "1." so the suffix shows the first index that will be appended.
			string extension = "1.";
			if( maxAppendValue == 0 )
				extension = ".";
			else
			{
				// Pads with one zero fewer than the number of digits in the maximum, so the padded
				// "1" has as many digits as the largest index.
				int zeroPadWidth = maxAppendValue.ToString().Length - 1;
				zeroPadWidth = (zeroPadWidth < 0 ? 0 : zeroPadWidth);
				extension = extension.PadLeft( extension.Length + zeroPadWidth, '0' );
                    }
			// Val2Items is indexed by the current enumeration value. "bitmap" maps to bmp, and
			// every other format, jpeg included, maps to jpg. imageFormatParameter must be
			// non-null here: every caller either checks it first or runs only as its ValueChanged
			// handler.
			string format = imageFormatParameter.Val2Items[imageFormatParameter.Value].ToString();
			if( format == "bitmap" )
				extension += "bmp";
			else if( format == "jpeg" )
				extension += "jpg";
			else
				extension += "jpg";
			return extension;
                }

        /// <summary>
        /// Control method to initialize controls.
        /// </summary>
		public void Init( SetupTree setupTree, ManagerBase manager )
		{
			// Clearing first lets Init run again without duplicating parameters or nodes. The
			// header node is added even when Init later returns early.
			mContentParameters.Clear();
			ClearTableViewNodes();
			AddTableViewNode( new TableViewHeaderNode( this, 2 ) );
			mManager = manager;
			// mManager is stored before this check, so a null setupTree throws after the manager
			// has already been replaced.
			if( setupTree == null )
				throw new ArgumentNullException( "setupTree" );
			mSetup = setupTree;
			// Devices whose "Other" communication layer is not configurable, or that are not
			// active imagers, return here. All parameter fields then stay null, no controls are
			// hidden or bound, and no dependent parameters are subscribed. UnInit then only
			// performs its unconditional steps.
			if( !mManager.DeviceDetails.IsCommLayerConfigurable( CommunicationLayerType.Other ) ||
				!mManager.DeviceDetails.IsActiveImager )
				return;
			// The dialog opens at the desktop and lets the user create new folders.
			folderBrowserDialog = new FolderBrowserDialog();
			folderBrowserDialog.Description = "Select a destination folder";
			folderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;
			folderBrowserDialog.ShowNewFolderButton = true;

			#region FTP Image Enabled Parameter
			// Every lookup uses "as", so a missing path and a parameter of a different type both
			// yield null and take the hide branch.
			FTPImageEnabledParameter = ((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObject( FTPImageEnabledPathId ) as BooleanParameter;

			// Without the enabled flag the whole group is hidden, so the other blocks below only
			// affect controls inside an invisible group.
			if ( null == FTPImageEnabledParameter)
			{
				this.checkBoxFTPImage.Visible = false;
				this.groupBoxFTPImage.Visible = false;
				this.labelServerAddress.Visible = false;
				this.textBoxServerName.Visible = false;
				this.numericUpDownPort.Visible = false;
				this.labelUsername.Visible = false;
				this.textBoxUsername.Visible = false;
				this.labelPassword.Visible = false;
				this.textBoxPassword.Visible = false;
				this.checkBoxFTPImage.Checked = false;
			}else
			{
				mContentParameters.Add( FTPImageEnabledParameter );
				AddTableViewNode( new TableViewBooleanNode( checkBoxFTPImage, FTPImageEnabledParameter ) );
				this.checkBoxFTPImage.Visible = true;
				this.groupBoxFTPImage.Visible = true;
				// Setting Checked raises CheckedChanged whenever the state changes, and that
				// handler writes the value straight back into FTPImageEnabledParameter.
				this.checkBoxFTPImage.Checked = FTPImageEnabledParameter.Value;
				// The error mark appears only when FTP images are enabled and the name is invalid.
				// At this point the text box still holds its designer text, so the server name
				// block below evaluates the mark again against the real name.
				this.errorProviderDomainName.SetError( this.textBoxServerName, ((GenericUtils.ValidDomainNameOrIPAddress( this.textBoxServerName.Text ) || !FTPImageEnabledParameter.Value) ? String.Empty : UIResources.GetString( "errorInvalidDomainNameIPAddress" ) ) );
				FTPImageEnabledParameter.ValueChanged += new ParameterValueChangedHandler( FTPImageEnabledParameter_ValueChanged );
			}
			#endregion FTP Image Enabled Parameter

			#region Server Name Parameter
			serverNameParameter = ((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObject(serverNamePathId) as TextParameter;
			if( null == serverNameParameter )
			{
				this.labelServerAddress.Visible = false;
				this.textBoxServerName.Visible = false;
				this.labelColon.Visible = false;
				this.numericUpDownPort.Visible = false;
			}else
			{
				mContentParameters.Add( serverNameParameter );
				AddTableViewNode( new TableViewDomainNameOrIpAddressNode( labelServerAddress, serverNameParameter ) );
				this.labelServerAddress.Visible = true;
				this.textBoxServerName.Visible = true;
				this.labelColon.Visible = true;
				this.numericUpDownPort.Visible = true;
				// Copies the stored name first, so the error check on the next statement validates
				// the device value rather than the designer text.
				this.textBoxServerName.Text = serverNameParameter.ValueString;
				//Update the error provider token.
				this.errorProviderDomainName.SetError( this.textBoxServerName, ( GenericUtils.ValidDomainNameOrIPAddress( this.textBoxServerName.Text ) || null == FTPImageEnabledParameter || !FTPImageEnabledParameter.Value ? String.Empty : UIResources.GetString( "errorInvalidDomainNameIPAddress" ) ) );

				// MaxLength is capped only when the parameter reports a positive length; zero
				// leaves the TextBox default.
				if( serverNameParameter.Length > 0 )
					this.textBoxServerName.MaxLength = serverNameParameter.Length;
				serverNameParameter.ValueChanged += new ParameterValueChangedHandler( serverNameParameter_ValueChanged );
			}
			#endregion Server Name Parameter

			#region Server Port Parameter
			serverPortParameter = ((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObject(serverPortPathId) as IntegerParameter;
			
			// This block runs after the server name block, so a missing port hides the server
			// address label and text box even when a server name parameter exists, while
			// labelColon stays visible.
			if( null == serverPortParameter )
			{
				this.labelServerAddress.Visible = false;
				this.textBoxServerName.Visible = false;
				this.labelColon.Visible = true;
				this.numericUpDownPort.Visible = false;
			}else
			{
				mContentParameters.Add( serverPortParameter );
				AddTableViewNode( new TableViewIntegerNode( labelPort, serverPortParameter ) );
				this.labelServerAddress.Visible = true;
				this.textBoxServerName.Visible = true;
				this.labelColon.Visible = true;
				this.numericUpDownPort.Visible = true;
				// Maximum, Minimum and Increment are set before Value, so the assignment is
				// checked against the parameter's own range; NumericUpDown throws
				// ArgumentOutOfRangeException for a Value outside its range.
				numericUpDownPort.Maximum = serverPortParameter.Max;
				numericUpDownPort.Minimum = serverPortParameter.Min;
				numericUpDownPort.Increment = serverPortParameter.Step;
				numericUpDownPort.Value = serverPortParameter.Value;
				serverPortParameter.ValueChanged += new ParameterValueChangedHandler( serverPortParameter_ValueChanged );
			}
			#endregion Server Port Parameter

			#region Username Parameter
			usernameParameter = ((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObject(usernamePathId) as TextParameter;
			if( null == usernameParameter )
			{
				this.labelUsername.Visible = false;
				this.textBoxUsername.Visible = false;
			}else
			{
				mContentParameters.Add( usernameParameter );
				AddTableViewNode( new TableViewTextNode( labelUsername, usernameParameter ) );
				this.labelUsername.Visible = true;
				this.textBoxUsername.Visible = true;
				// The parameter's text is shown as stored; the MaxLength cap below applies only to
				// what the user types afterwards.
				this.textBoxUsername.Text = usernameParameter.ValueString;
				if( usernameParameter.Length > 0 )
					this.textBoxUsername.MaxLength = usernameParameter.Length;
				usernameParameter.ValueChanged += new ParameterValueChangedHandler( usernameParameter_ValueChanged );
			}
			#endregion Username Parameter

			#region Password Parameter
			passwordParameter = ((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObject(passwordPathId) as TextParameter;
			if( null == passwordParameter )
			{
				this.labelPassword.Visible = false;
				this.textBoxPassword.Visible = false;
			}else
			{
				mContentParameters.Add( passwordParameter );
				// Uses the password variant of the table-view node; the text box itself masks
				// input through UseSystemPasswordChar.
				AddTableViewNode( new TableViewPasswordTextNode( labelPassword, passwordParameter ) );
				this.labelPassword.Visible = true;
				this.textBoxPassword.Visible = true;
				this.textBoxPassword.Text = passwordParameter.ValueString;
				if( passwordParameter.Length > 0 )
					this.textBoxPassword.MaxLength = passwordParameter.Length;
				passwordParameter.ValueChanged += new ParameterValueChangedHandler( passwordParameter_ValueChanged );
			}
			#endregion Passoword Parameter

			#region Customize Filename Parameter
			customizeFilenameParameter = ((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObject(customizeFilenamePathId) as BooleanParameter;
			
			if( null == customizeFilenameParameter )
			{
				this.radioButtonCustomFileName.Visible = false;
				this.radioButtonServerGeneratedFileName.Visible = false;
			}else
			{
				mContentParameters.Add( customizeFilenameParameter );
				AddTableViewNode( new TableViewBooleanNode( radioButtonCustomFileName, customizeFilenameParameter ) );
				this.radioButtonCustomFileName.Visible = true;
				this.radioButtonServerGeneratedFileName.Visible = true;
				// Both radio buttons are set explicitly from the one boolean: true checks Custom
				// File Name and false checks Server Generated File Name. Each change raises
				// CheckedChanged, which writes the value back to customizeFilenameParameter.
				this.radioButtonCustomFileName.Checked = customizeFilenameParameter.Value;
				this.radioButtonServerGeneratedFileName.Checked = !(customizeFilenameParameter.Value);
				customizeFilenameParameter.ValueChanged += new ParameterValueChangedHandler( customizeFilenameParameter_ValueChanged );
			}
			#endregion Customize Filename Parameter

			#region Filename Parameter
			filenameParameter = ((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObject(filenamePathId) as TextParameter;
			if( null == filenameParameter )
			{
				this.labelFileName.Visible = false;
				this.textBoxFileName.Visible = false;
				this.labelExtension.Visible = false;
			}else
			{
				mContentParameters.Add( filenameParameter );
				AddTableViewNode( new TableViewTextNode( labelFileName, filenameParameter ) );
				this.labelFileName.Visible = true;
				this.textBoxFileName.Visible = true;
				this.labelExtension.Visible = true;
				// A missing filename parameter also hides labelExtension above, but the
				// image-format block below can make it visible again.
				this.textBoxFileName.Text = filenameParameter.ValueString;
				if( filenameParameter.Length > 0 )
					this.textBoxFileName.MaxLength = filenameParameter.Length;
				filenameParameter.ValueChanged += new ParameterValueChangedHandler( filenameParameter_ValueChanged );
			}
			#endregion Filename Parameter

			#region Image Format Parameter
			imageFormatParameter = ((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObject(imageFormatPathId) as EnumerationParameter;
			if ( null == imageFormatParameter)
			{
				this.labelExtension.Visible = false;
			}
			else
			{
				this.labelExtension.Visible = true;
				// The numeric control still holds its designer value 22222 here, so the label
				// briefly reads "00001." plus the extension. The max-append block below recomputes
				// it from the real parameter value.
				this.labelExtension.Text = ExtenstionFromFormat( (int)this.numericUpDownMaxAppendValue.Value );
				imageFormatParameter.ValueChanged += new ParameterValueChangedHandler( imageFormatParameter_ValueChanged );
			}
			#endregion Image Format Parameter

			#region Max Append Value Parameter
			maxAppendValueParameter = ((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObject(maxAppendValuePathId) as IntegerParameter;
			if( null == maxAppendValueParameter )
			{
				this.labelMaxAppendValue.Visible = false;
				this.numericUpDownMaxAppendValue.Visible = false;
			}else
			{
				mContentParameters.Add( maxAppendValueParameter );
				AddTableViewNode( new TableViewIntegerNode( this.labelMaxAppendValue, maxAppendValueParameter ) );
				this.numericUpDownMaxAppendValue.Visible = true;
				this.labelMaxAppendValue.Visible = true;
				numericUpDownMaxAppendValue.Maximum = maxAppendValueParameter.Max;
				numericUpDownMaxAppendValue.Minimum = maxAppendValueParameter.Min;
				numericUpDownMaxAppendValue.Increment = maxAppendValueParameter.Step;
				// Value is assigned last, after the range, for the same reason as the port
				// control.
				numericUpDownMaxAppendValue.Value = maxAppendValueParameter.Value;
				if( null != imageFormatParameter )
					this.labelExtension.Text = ExtenstionFromFormat( maxAppendValueParameter.Value );
				maxAppendValueParameter.ValueChanged += new ParameterValueChangedHandler( maxAppendValueParameter_ValueChanged );
			}
			#endregion Max Append Value Parameter

			#region Path Parameter
			pathParameter = ((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObject(pathPathId) as TextParameter;
			if( null == pathParameter )
			{
				this.labelPath.Visible = false;
				this.textBoxPath.Visible = false;
			}else
			{
				mContentParameters.Add( pathParameter );
				AddTableViewNode( new TableViewTextNode( labelPath, pathParameter ) );
				this.labelPath.Visible = true;
				this.textBoxPath.Visible = true;
				textBoxPath.Text = pathParameter.ValueString;
				if( pathParameter.Length > 0 )
					this.textBoxPath.MaxLength = pathParameter.Length;
				pathParameter.ValueChanged += new ParameterValueChangedHandler( pathParameter_ValueChanged );
			}
			#endregion Path Parameter

			#region Images To Send Parameter
			// Added to mContentParameters like the other FTP parameters, unlike the image format.
			imagesToSendParameter = ( ( ParameterTree )mManager.SetupContainer.MainSetup ).ContentDataObject( imagesToSendPathId ) as EnumerationParameter;
			if( null == imagesToSendParameter )
			{
				this.labelImagesToSend.Visible = false;
				this.comboBoxImagesToSend.Visible = false;
			}
			else
			{
				this.mContentParameters.Add( imagesToSendParameter );
				this.AddTableViewNode( new TableViewEnumerationNode( labelImagesToSend, imagesToSendParameter ) );
				this.labelImagesToSend.Visible = true;
				this.comboBoxImagesToSend.Visible = true;
				// The combo is filled with the parameter's localized items, replacing the designer
				// list.
				PaneUtils.InitEnumerationCombo( this.comboBoxImagesToSend, imagesToSendParameter );
				imagesToSendParameter.ValueChanged += new ParameterValueChangedHandler( imagesToSendParameter_ValueChanged );
			}
			#endregion Images To Send Parameter

			// Runs after every lookup, so all parameter fields are already set when the dependency
			// subscriptions are made.
			this.SubscribeDependentParams();
		}

		/// <summary>
		/// Control method to clean up.
		/// </summary>
		/// <param name="setupTree">XML tree that stores the setup tool parameters</param>
		/// <param name="manager">object that storeis and performs functions for the tabs</param>
		/// <returns>Success or failure</returns>
		public bool UnInit( SetupTree setupTree, ManagerBase manager )
		{
			// Each removal is guarded because a lookup may have failed or Init may have returned
			// early. Each one mirrors a subscription made in Init, and removing a handler that was
			// never added leaves the event unchanged.
			if( null != FTPImageEnabledParameter )
				FTPImageEnabledParameter.ValueChanged -= new ParameterValueChangedHandler( FTPImageEnabledParameter_ValueChanged );
			if( null != serverNameParameter )
				serverNameParameter.ValueChanged -= new ParameterValueChangedHandler( serverNameParameter_ValueChanged );
			if( null != serverPortParameter )
				serverPortParameter.ValueChanged -= new ParameterValueChangedHandler( serverPortParameter_ValueChanged );
			if( null != usernameParameter )
				usernameParameter.ValueChanged -= new ParameterValueChangedHandler( usernameParameter_ValueChanged );
			if( null != passwordParameter )
				passwordParameter.ValueChanged -= new ParameterValueChangedHandler( passwordParameter_ValueChanged );
			if( null != customizeFilenameParameter )
				customizeFilenameParameter.ValueChanged -= new ParameterValueChangedHandler( customizeFilenameParameter_ValueChanged );
			if( null != filenameParameter )
				filenameParameter.ValueChanged -= new ParameterValueChangedHandler( filenameParameter_ValueChanged );
			if( null != imageFormatParameter )
				imageFormatParameter.ValueChanged -= new ParameterValueChangedHandler( imageFormatParameter_ValueChanged );
			if( null != pathParameter )
				pathParameter.ValueChanged -= new ParameterValueChangedHandler( pathParameter_ValueChanged );
			if( null != maxAppendValueParameter )
				maxAppendValueParameter.ValueChanged -= new ParameterValueChangedHandler( maxAppendValueParameter_ValueChanged );
			if ( null != imagesToSendParameter)
				imagesToSendParameter.ValueChanged -= new ParameterValueChangedHandler( imagesToSendParameter_ValueChanged );
			// Dependent subscriptions and table nodes are released before the base pane is
			// uninitialized. The method returns true on every path.
			this.UnSubscribeDependentParams();
			ClearTableViewNodes();
			UnInitPaneTabPageBase();
			return true;
		}
        #region Cut, Copy, Paste

		/// <summary>
		/// Cut the selected text.
		/// </summary>
        [ ReadOnly( true ) ]
        [ Browsable( false ) ]
        [ Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.") ]
		public override void Cut()
		{
			// A hidden pane ignores the command. Each branch needs both focus and a non-empty
			// selection, so only the focused control acts.
			if( !this.Visible )
				return;
			if( this.textBoxServerName.SelectionLength > 0 && 
				this.textBoxServerName.Focused == true )
				this.textBoxServerName.Cut();
			if( this.textBoxUsername.SelectionLength > 0 && 
				this.textBoxUsername.Focused == true )
				this.textBoxUsername.Cut();
			if( this.textBoxPassword.SelectionLength > 0 && 
				this.textBoxPassword.Focused == true )
				this.textBoxPassword.Cut();
			if( this.textBoxFileName.SelectionLength > 0 && 
				this.textBoxFileName.Focused == true )
				this.textBoxFileName.Cut();
			if( this.textBoxPath.SelectionLength > 0 && 
				this.textBoxPath.Focused == true )
				this.textBoxPath.Cut();
			// The numeric controls take part like the text boxes, using their own selection and
			// Cut members.
			if( this.numericUpDownPort.SelectionLength > 0 && 
				this.numericUpDownPort.Focused == true )
				this.numericUpDownPort.Cut();
			if( this.numericUpDownMaxAppendValue.SelectionLength > 0 && 
				this.numericUpDownMaxAppendValue.Focused == true )
				this.numericUpDownMaxAppendValue.Cut();
		}

		/// <summary>
		/// Copy the selected text.
		/// </summary>
        [ ReadOnly( true ) ]
        [ Browsable( false ) ]
        [ Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.") ]
		public override void Copy()
		{
			if( !this.Visible )
				return;
			if( this.textBoxServerName.SelectionLength > 0 && 
				this.textBoxServerName.Focused == true )
				this.textBoxServerName.Copy();
			if( this.textBoxUsername.SelectionLength > 0 && 
				this.textBoxUsername.Focused == true )
				this.textBoxUsername.Copy();
			if( this.textBoxPassword.SelectionLength > 0 && 
				this.textBoxPassword.Focused == true )
				this.textBoxPassword.Copy();
			if( this.textBoxFileName.SelectionLength > 0 && 
				this.textBoxFileName.Focused == true )
				this.textBoxFileName.Copy();
			if( this.textBoxPath.SelectionLength > 0 && 
				this.textBoxPath.Focused == true )
				this.textBoxPath.Copy();
			// The combo has no selection check: its whole Text is copied. Passing true keeps the
			// data on the clipboard after the application exits.
			if( this.comboBoxImagesToSend.Focused == true )
				Clipboard.SetDataObject( this.comboBoxImagesToSend.Text, true );
			if( this.numericUpDownPort.SelectionLength > 0 && 
				this.numericUpDownPort.Focused == true )
				this.numericUpDownPort.Copy();
			if( this.numericUpDownMaxAppendValue.SelectionLength > 0 && 
				this.numericUpDownMaxAppendValue.Focused == true )
				this.numericUpDownMaxAppendValue.Copy();
		}

		/// <summary>
		/// Paste the selected text.
		/// </summary>
        [ ReadOnly( true ) ]
        [ Browsable( false ) ]
        [ Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.") ]
		public override void Paste()
		{
			if( !this.Visible )
				return;
			// Pastes only when the clipboard holds text; otherwise the command does nothing. Only
			// the control that has focus receives the text.
			if( Clipboard.GetDataObject().GetDataPresent(DataFormats.Text) == true )
			{
				if( this.textBoxServerName.Focused == true )
					this.textBoxServerName.Paste();
				if( this.textBoxUsername.Focused == true )
					this.textBoxUsername.Paste();
				if( this.textBoxPassword.Focused == true )
					this.textBoxPassword.Paste();
				if( this.textBoxFileName.Focused == true )
					this.textBoxFileName.Paste();
				if( this.textBoxPath.Focused == true )
					this.textBoxPath.Paste();
				if( this.numericUpDownPort.Focused == true )
					this.numericUpDownPort.Paste();
				if( this.numericUpDownMaxAppendValue.Focused == true )
					this.numericUpDownMaxAppendValue.Paste();
			}
		}

		#endregion Cut Copy Paste

		/// <summary>
		/// Re-evaluates each present parameter's Show and State expressions and applies the results
		/// to its controls. It returns early until Init has stored a manager.
		/// </summary>
		protected override void paramToSubscribe_ValueChanged( object sender, ParameterValueChangedEventArgs e )
        {
			if ( null == this.mManager)
				return;

			if (null != FTPImageEnabledParameter )
			{
				// The FTP group box follows the enabled flag's expressions, so hiding or disabling
				// it affects every control inside it.
				this.checkBoxFTPImage.Visible = this.groupBoxFTPImage.Visible = mManager.EvaluateExpression(FTPImageEnabledParameter.Show, FTPImageEnabledParameter);
				this.checkBoxFTPImage.Enabled = this.groupBoxFTPImage.Enabled = this.mManager.EvaluateExpression(FTPImageEnabledParameter.State, FTPImageEnabledParameter);
			}
			// Both flags start false, so when neither the server name nor the port parameter
			// exists, the server address row is hidden and disabled.
			bool visible = false;
			bool enabled = false;
			if( null != serverNameParameter )
			{
				visible = this.mManager.EvaluateExpression( serverNameParameter.Show, serverNameParameter );
				enabled = this.mManager.EvaluateExpression( serverNameParameter.State, serverNameParameter );
			}
			if( null != serverPortParameter )
			{
				// Combined with AND: the address row is shown only when both the name and the port
				// are shown, and enabled only when both are enabled.
				visible = visible && this.mManager.EvaluateExpression( serverPortParameter.Show, serverPortParameter );
				enabled = enabled && this.mManager.EvaluateExpression( serverPortParameter.State, serverPortParameter );
			}
			// labelColon is not part of this row, so it keeps whatever visibility Init gave it.
			this.labelServerAddress.Visible = this.textBoxServerName.Visible = this.numericUpDownPort.Visible = visible;
			this.labelServerAddress.Enabled = this.textBoxServerName.Enabled = this.numericUpDownPort.Enabled = enabled;
			if( null != usernameParameter )
			{
				this.labelUsername.Visible = this.textBoxUsername.Visible = this.mManager.EvaluateExpression( usernameParameter.Show, usernameParameter );
				this.labelUsername.Enabled = this.textBoxUsername.Enabled = this.mManager.EvaluateExpression( usernameParameter.State, usernameParameter );
			}
			if( null != passwordParameter )
			{
				this.labelPassword.Visible = this.textBoxPassword.Visible = this.mManager.EvaluateExpression( passwordParameter.Show, passwordParameter );
				this.labelPassword.Enabled = this.textBoxPassword.Enabled = this.mManager.EvaluateExpression( passwordParameter.State, passwordParameter );
			}
			if( null != customizeFilenameParameter )
			{
				this.radioButtonCustomFileName.Visible = this.radioButtonServerGeneratedFileName.Visible = this.mManager.EvaluateExpression( customizeFilenameParameter.Show, customizeFilenameParameter );
				this.radioButtonCustomFileName.Enabled = this.radioButtonServerGeneratedFileName.Enabled = this.mManager.EvaluateExpression( customizeFilenameParameter.State, customizeFilenameParameter );
			}
			// Collect the filename parameter's result so the extension label can follow it.
			bool fVisible = false;
			bool fEnabled = false;
			#region File Name Label
			if( null != filenameParameter )
			{
				this.labelFileName.Visible = this.textBoxFileName.Visible = fVisible = this.mManager.EvaluateExpression( filenameParameter.Show, filenameParameter );
				this.labelFileName.Enabled = this.textBoxFileName.Enabled = fEnabled = this.mManager.EvaluateExpression( filenameParameter.State, filenameParameter );
			}
			#endregion File Name Label
			#region Filename Extension
			if( null != imageFormatParameter)
			{
				// The suffix depends on both the file name and the format. For example, a visible
				// filename with a hidden format gives false, which hides labelExtension.
				fVisible = fVisible && this.mManager.EvaluateExpression( imageFormatParameter.Show, imageFormatParameter );
				fEnabled = fEnabled && this.mManager.EvaluateExpression( imageFormatParameter.State, imageFormatParameter );
			}
			this.labelExtension.Visible = fVisible;
			this.labelExtension.Enabled = fEnabled;
			#endregion Filename Extension
			if( null != pathParameter )
			{
				this.labelPath.Visible = this.textBoxPath.Visible = this.mManager.EvaluateExpression( pathParameter.Show, pathParameter );
				this.labelPath.Enabled = this.textBoxPath.Enabled = this.mManager.EvaluateExpression( pathParameter.State, pathParameter );
			}
			if( null != maxAppendValueParameter )
			{
				this.labelMaxAppendValue.Visible = this.numericUpDownMaxAppendValue.Visible = this.mManager.EvaluateExpression( maxAppendValueParameter.Show, maxAppendValueParameter );
				this.labelMaxAppendValue.Enabled = this.numericUpDownMaxAppendValue.Enabled = this.mManager.EvaluateExpression( maxAppendValueParameter.State, maxAppendValueParameter );
			}
			if( null != imagesToSendParameter )
			{
				// Only the combo is toggled; labelImagesToSend keeps the visibility Init gave it.
				this.comboBoxImagesToSend.Visible = this.mManager.EvaluateExpression( imagesToSendParameter.Show, imagesToSendParameter );
				this.comboBoxImagesToSend.Enabled = this.mManager.EvaluateExpression( imagesToSendParameter.State, imagesToSendParameter );
			}
		}

		#region Parameter Value Changed Handlers
		/// <summary>
		/// These handlers run when a parameter changes from elsewhere and copy the new value into
		/// the matching control.
		/// </summary>
		private void FTPImageEnabledParameter_ValueChanged( object sender, ParameterValueChangedEventArgs e )
		{
			this.checkBoxFTPImage.Checked = this.FTPImageEnabledParameter.Value;
			// Refreshes the server name error because turning FTP images on can turn an already
			// invalid name into an error, while turning them off clears the mark.
			this.errorProviderDomainName.SetError( this.textBoxServerName, ( GenericUtils.ValidDomainNameOrIPAddress( this.textBoxServerName.Text ) || !FTPImageEnabledParameter.Value ? String.Empty : UIResources.GetString( "errorInvalidDomainNameIPAddress" ) ) );
		}

		private void serverNameParameter_ValueChanged( object sender, ParameterValueChangedEventArgs e )
        {
			// Copies the name and then re-validates it. When the enabled parameter is missing, the
			// error mark is never shown.
			this.textBoxServerName.Text = serverNameParameter.ValueString;
			this.errorProviderDomainName.SetError( this.textBoxServerName, ( GenericUtils.ValidDomainNameOrIPAddress( this.textBoxServerName.Text ) || null == FTPImageEnabledParameter || !FTPImageEnabledParameter.Value ? String.Empty : UIResources.GetString( "errorInvalidDomainNameIPAddress" ) ) );
        }

		private void serverPortParameter_ValueChanged( object sender, ParameterValueChangedEventArgs e )
		{
			// The port control's range was taken from this same parameter in Init, so the new
			// value is expected to fit that range.
			numericUpDownPort.Value = serverPortParameter.Value;
		}

		private void usernameParameter_ValueChanged( object sender, ParameterValueChangedEventArgs e )
		{
			this.textBoxUsername.Text = usernameParameter.ValueString;
		}

		private void passwordParameter_ValueChanged( object sender, ParameterValueChangedEventArgs e )
		{
			this.textBoxPassword.Text = passwordParameter.ValueString;
		}

		private void customizeFilenameParameter_ValueChanged( object sender, ParameterValueChangedEventArgs e )
		{
			// Both buttons are set so the pair always shows the one boolean, whichever button the
			// user last clicked.
			this.radioButtonCustomFileName.Checked = customizeFilenameParameter.Value;
			this.radioButtonServerGeneratedFileName.Checked = !(customizeFilenameParameter.Value);
		}

		private void filenameParameter_ValueChanged( object sender, ParameterValueChangedEventArgs e )
		{
			this.textBoxFileName.Text = filenameParameter.ValueString;
		}

		/// <summary>
		/// Subscribed only when imageFormatParameter exists, but it also needs
		/// maxAppendValueParameter for the index width, so without it the label keeps its old text.
		/// </summary>
		private void imageFormatParameter_ValueChanged( object sender, ParameterValueChangedEventArgs e )
		{
			if ( null != maxAppendValueParameter)
				this.labelExtension.Text = ExtenstionFromFormat( maxAppendValueParameter.Value );
		}

		private void pathParameter_ValueChanged( object sender, ParameterValueChangedEventArgs e )
		{
			this.textBoxPath.Text = pathParameter.ValueString;
		}

		private void maxAppendValueParameter_ValueChanged( object sender, ParameterValueChangedEventArgs e )
		{
			// Updates the control and then rebuilds the suffix, because the pad width depends on
			// the number of digits in the maximum.
			this.numericUpDownMaxAppendValue.Value = maxAppendValueParameter.Value;
			if( null != imageFormatParameter )
				this.labelExtension.Text = ExtenstionFromFormat( maxAppendValueParameter.Value );
		}

		private void imagesToSendParameter_ValueChanged( object sender, ParameterValueChangedEventArgs e )
		{
			// Selects the localized item that matches the new value. The combo's
			// SelectedIndexChanged then maps the item back and writes it into the parameter.
			this.comboBoxImagesToSend.SelectedItem = this.imagesToSendParameter.Val2ItemLocalized[this.imagesToSendParameter.Value];
		}
		#endregion Parameter Value Changed Handlers

		#region TextBox/NUD KeyDown, Leave, MouseUp Handlers
		#region FTP Image Checkbox
		/// <summary>
		/// Copies every change of the checkbox into the enabled parameter, including changes made
		/// by Init or by the parameter handler.
		/// </summary>
		private void checkBoxFTPImage_CheckedChanged( object sender, EventArgs e )
		{
			FTPImageEnabledParameter.Value = checkBoxFTPImage.Checked;
		}
		#endregion FTP Image Checkbox
		#region Server Name
		/// <summary>
		/// Return commits only a valid domain name or IP address. An invalid entry beeps, sets the
		/// error mark and leaves the parameter unchanged.
		/// </summary>
		private void textBoxServerName_KeyDown( object sender, KeyEventArgs e )
		{
			if( e.KeyCode == Keys.Return )
			{
				if( GenericUtils.ValidDomainNameOrIPAddress( textBoxServerName.Text ) )
				{
					this.errorProviderDomainName.SetError( this.textBoxServerName, String.Empty );
					serverNameParameter.ValueString = textBoxServerName.Text;
				}else
				{
					System.Media.SystemSounds.Beep.Play();
					this.errorProviderDomainName.SetError( this.textBoxServerName, UIResources.GetString( "errorInvalidDomainNameIPAddress" ) );
				}
			}
		}

		/// <summary>
		/// Leave applies the same validation as Return, but only when the parameter exists.
		/// </summary>
		private void textBoxServerName_Leave( object sender, EventArgs e )
		{
			if( null != serverNameParameter )
			{
				if( GenericUtils.ValidDomainNameOrIPAddress( textBoxServerName.Text ) )
				{
					this.errorProviderDomainName.SetError( this.textBoxServerName, String.Empty );
					serverNameParameter.ValueString = textBoxServerName.Text;
				}
				else
				{
					System.Media.SystemSounds.Beep.Play();
					this.errorProviderDomainName.SetError( this.textBoxServerName, UIResources.GetString( "errorInvalidDomainNameIPAddress" ) );
				}
			}
		}
		#endregion Server Name
		#region Port
		private void numericUpDownPort_KeyDown( object sender, KeyEventArgs e )
		{
			// Return commits the current spinner value to the port parameter.
			if( e.KeyCode == Keys.Return )
				serverPortParameter.Value = Convert.ToInt32( numericUpDownPort.Value );
		}

		/// <summary>
		/// Commits the spinner value when focus leaves, then restores the displayed text if the
		/// user emptied the box, so the text shows the Value the control holds.
		/// </summary>
		private void numericUpDownPort_Leave( object sender, EventArgs e )
		{
			if( null != serverPortParameter )
				serverPortParameter.Value = Convert.ToInt32( numericUpDownPort.Value );
			// Gross hack.  Don't ask.
			if( "" == numericUpDownPort.Text )
				numericUpDownPort.Text = numericUpDownPort.Value.ToString();
		}

		/// <summary>
		/// Catches clicks on the spin buttons, which change Value without raising KeyDown or Leave.
		/// </summary>
		private void numericUpDownPort_MouseUp( object sender, MouseEventArgs e )
		{
			serverPortParameter.Value = Convert.ToInt32( numericUpDownPort.Value );
		}
		#endregion Port
		#region Username
		private void textBoxUsername_KeyDown( object sender, KeyEventArgs e )
		{
			// Username and password are committed without validation, either on Return or when
			// focus leaves.
			if( e.KeyCode == Keys.Return )
			{
				usernameParameter.ValueString = textBoxUsername.Text;
			}
		}

		private void textBoxUsername_Leave( object sender, EventArgs e )
		{
			if( null != usernameParameter )
			{
				usernameParameter.ValueString = textBoxUsername.Text;
			}
		}
		#endregion Username
		#region Password
		private void textBoxPassword_KeyDown( object sender, KeyEventArgs e )
		{
			if( e.KeyCode == Keys.Return )
			{
				passwordParameter.ValueString = textBoxPassword.Text;
			}
		}

		private void textBoxPassword_Leave( object sender, EventArgs e )
		{
			if( null != passwordParameter )
			{
				passwordParameter.ValueString = textBoxPassword.Text;
			}
		}
		#endregion Password
				#region Customize Filename Radiobuttons
		/// <summary>
		/// Changing the selection raises CheckedChanged on both radio buttons. Each one writes the
		/// same result (true exactly when Custom File Name is checked), so the order of the two
		/// events does not matter.
		/// </summary>
		private void radioButtonCustomFileName_CheckedChanged( object sender, EventArgs e )
		{
			customizeFilenameParameter.Value = radioButtonCustomFileName.Checked;
		}

		private void radioButtonServerGeneratedFileName_CheckedChanged( object sender, EventArgs e )
		{
			customizeFilenameParameter.Value = !radioButtonServerGeneratedFileName.Checked; ;
		}
		#endregion Customize Filename Radiobuttons
		#region Path
		#region Buttons
		/// <summary>
		/// Stores the chosen folder in pathParameter; textBoxPath is updated through
		/// pathParameter_ValueChanged when the parameter reports the change. Cancelling the dialog
		/// leaves everything as it was.
		/// </summary>
		private void buttonSelect_Click( object sender, EventArgs e )
		{
			if( folderBrowserDialog.ShowDialog( this ) == DialogResult.OK )
			{
				pathParameter.ValueString = folderBrowserDialog.SelectedPath;
			}
		}
		#endregion Buttons
		#region Path Textbox
		/// <summary>
		/// Rejects characters that would make the file name invalid. Different sets apply before
		/// and after the last folder separator.
		/// </summary>
		private void textBoxFileName_KeyPress( object sender, KeyPressEventArgs e )
		{
			char[] invalid = Path.GetInvalidFileNameChars();
			char[] invalidPath = Path.GetInvalidPathChars();
			// Starts from the invalid path characters and adds the wildcard characters '*' and '?'
			// to the set.
			char[] invalidInstruction = new char[invalidPath.Length + 2];
			Array.Copy( invalidPath, invalidInstruction, invalidPath.Length );
			invalidInstruction[invalidPath.Length] = '*';
			invalidInstruction[invalidPath.Length - 1] = '?';

			// Finds the last '/' or '\' in the text, or 0 when there is none. For "img\pic" the
			// index is 3: a caret at 2 uses the path-plus-wildcard set, and a caret at 5 uses the
			// invalid file-name set.
			int lastSeparatorIndex = Math.Max( 0, textBoxFileName.Text.LastIndexOf( '/' ) );
			lastSeparatorIndex = Math.Max( lastSeparatorIndex, textBoxFileName.Text.LastIndexOf( '\\' ) );
			// Typing a separator moves the index to the end of the text, so the separator itself
			// is checked against the path set.
			if( e.KeyChar == '/' || e.KeyChar == '\\' )
				lastSeparatorIndex = textBoxFileName.Text.Length;
			// Codes 1 to 31 are never blocked, so Backspace and other control keys keep working.
			foreach( char badChar in( textBoxFileName.SelectionStart <= lastSeparatorIndex ? invalidInstruction : invalid ) )
				if( badChar == e.KeyChar )
					if( e.KeyChar < 1 || e.KeyChar > 31 )
					{		// these are the keys we actually might want to use.
						// Marking the key as handled keeps the character out of the text box, and
						// the beep tells the user it was refused.
						e.Handled = true;
						System.Media.SystemSounds.Beep.Play();
                    }
		}

		private void textBoxFileName_KeyDown( object sender, KeyEventArgs e )
		{
			if( e.KeyCode == Keys.Return )
			{
				filenameParameter.ValueString = textBoxFileName.Text;
			}
		}

		private void textBoxFileName_Leave( object sender, EventArgs e )
		{
			if( null != filenameParameter )
			{
				filenameParameter.ValueString = textBoxFileName.Text;
			}
		}
		/// <summary>
		/// The folder box checks only invalid path characters, with the same exemption for control
		/// codes 1 to 31.
		/// </summary>
		private void textBoxPath_KeyPress( object sender, KeyPressEventArgs e )
		{
			foreach( char badChar in Path.GetInvalidPathChars() )
				if( badChar == e.KeyChar )
					if( e.KeyChar < 1 || e.KeyChar > 31 )
					{		// these are the keys we actually might want to use.
						e.Handled = true;
						System.Media.SystemSounds.Beep.Play();
					}
		}

		private void textBoxPath_KeyDown( object sender, KeyEventArgs e )
		{
			if( e.KeyCode == Keys.Return )
			{
				pathParameter.ValueString = textBoxPath.Text;
			}
		}

		private void textBoxPath_Leave( object sender, EventArgs e )
		{
			if( null != pathParameter )
			{
				pathParameter.ValueString = textBoxPath.Text;
			}
		}
		#endregion Path Textbox
		#endregion Path
		#region Images to Send
		/// <summary>
		/// Maps the selected localized item back to its enumeration value and stores it in the
		/// parameter.
		/// </summary>
		private void comboBoxImagesToSend_SelectedIndexChanged( object sender, EventArgs e )
		{
			imagesToSendParameter.Value = ( int )imagesToSendParameter.ItemLocalizedToVal[this.comboBoxImagesToSend.SelectedItem];
		}
        #endregion Images to Send
        #region Max Append Value
        /// <summary>
        /// Return commits the spinner value to the max append parameter;
        /// maxAppendValueParameter_ValueChanged then rebuilds the suffix label.
        /// </summary>
        private void numericUpDownMaxAppendValue_KeyDown( object sender, KeyEventArgs e) {
            if( e.KeyCode == Keys.Return ) {
                maxAppendValueParameter.Value = Convert.ToInt32( numericUpDownMaxAppendValue.Value );
            }
        }

        /// <summary>
        /// Commits on Leave, then restores emptied text from Value, as the port control does.
        /// </summary>
        private void numericUpDownMaxAppendValue_Leave( object sender, EventArgs e) {
			if( null != maxAppendValueParameter )
				maxAppendValueParameter.Value = Convert.ToInt32( numericUpDownMaxAppendValue.Value );
			// Gross hack.  Don't ask.
			if( "" == this.numericUpDownMaxAppendValue.Text )
				this.numericUpDownMaxAppendValue.Text = this.numericUpDownMaxAppendValue.Value.ToString();
        }

        /// <summary>
        /// Commits changes made with the spin buttons, which raise neither KeyDown nor Leave.
        /// </summary>
        private void numericUpDownMaxAppendValue_MouseUp( object sender, MouseEventArgs e) {
            maxAppendValueParameter.Value = Convert.ToInt32( numericUpDownMaxAppendValue.Value );
        }
		#endregion Max Append Value
		#endregion TextBox/NUD KeyDown, Leave, MouseUp Handlers
        #endregion Methods
    }
}
