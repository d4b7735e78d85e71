/*
 * Edits a device's FTP image-upload parameters and can start an immediate transfer of buffered
 * images. Init looks up each parameter by its tree path, hides the controls of any parameter that
 * is absent, copies values into the controls, registers table-view nodes and subscribes to
 * ValueChanged. UnInit removes those subscriptions and cancels any running worker. Data flows both
 * ways: parameter ValueChanged handlers push values into controls, while Enter, focus loss,
 * mouse-up and selection changes push control contents back into parameters. A Transfer Now click
 * starts a worker and shows a modal progress dialog, which OnFtpImageTransferCompleted finishes
 * and releases.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Media;
using System.Windows.Forms;
using System.IO;
using Cognex.GalnoRia.DataMan.Data;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.Utils;
using Cognex.GalnoRia.DataMan.Business;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// Every parameter field starts null and is filled only by Init, so before Init runs, the
    /// handlers that guard on null do nothing.
    /// </summary>
    public class FTPImageSettings : PaneTabPageBase
    {
        #region Controls

        /// <summary>
        /// Owns the timer and the error provider created in InitializeComponent, so Dispose
        /// releases them through this container.
        /// </summary>
        private IContainer components;
        private Panel panelFTPImage;
        private GroupBox groupBoxFTPImage;
        /// <summary>
        /// Init copies the port parameter's Min, Max and Step onto this control, so its range is
        /// the device's range rather than the designer's.
        /// </summary>
        private CustomNumericUpDown numericUpDownPort;
        private Label labelColon;
        private TextBox textBoxServerName;
        private Label labelServerAddress;
        private TextBox textBoxPassword;
        private TextBox textBoxUsername;
        private Label labelPassword;
        private Label labelUsername;
        private GroupBox groupBoxFileName;
        private RadioButton radioButtonServerGeneratedFileName;
        private RadioButton radioButtonCustomFileName;
        private Label labelFileName;
        /// <summary>
        /// Its value feeds ExtenstionFromFormat, so changing it also changes the suffix shown in
        /// labelExtension.
        /// </summary>
        private CustomNumericUpDown numericUpDownMaxAppendValue;
        private Label labelMaxAppendValue;
        /// <summary>
        /// Shows the generated counter and extension that follow the file name, for example
        /// "00001.bmp".
        /// </summary>
        private Label labelExtension;
        private TextBox textBoxFileName;
        private TextBox textBoxPath;
        private Label labelPath;
        private ComboBox comboBoxTransferMode;
        /// <summary>
        /// Its Enabled state is set only in SetTransferNowEnable, which is re-run whenever one of
        /// its inputs changes.
        /// </summary>
        private Button buttonTransferNow;
        /// <summary>
        /// The designer sets a 30-second interval, and the Tick handler resets the transfer state
        /// the same way a completed transfer does.
        /// </summary>
        private Timer transferNowTimer;
        private ComboBox comboBoxWhatImagesToTransfer;
        private Label labelWhatImagesToTransfer;
        /// <summary>
        /// Marks textBoxServerName when its text is not a valid domain name or IP address while an
        /// image-buffering option other than "None" is selected.
        /// </summary>
        private ErrorProvider errorProviderDomainName;
        private LinkLabel linkLabelScriptGeneratedName;
        private RadioButton radioButtonScriptGeneratedFileName;
        private Label labelTransferMode;
        private Label labelPort;
        /// <summary>
        /// A new dialog is created for each transfer in buttonTransferNow_Click, and UnInit sets
        /// this back to null.
        /// </summary>
        private ProgressDialog progressDialog;

        #endregion

        /// <summary>
        /// Raised by OnPaneChanged, for example when the script-generated-name link asks for the
        /// scripting pane.
        /// </summary>
        public event PaneChangedHandler PaneChanged;

        #region Private Fields

        // Parameter paths in the tree
        private String deleteAfterTransferId                    = "/Image lift/Delete After Transfer"; 
        /// <summary>
        /// Each of these paths is passed to ContentDataObject on the main setup tree, except the
        /// script-based formatting path, which goes to mManager.CurrentParameter.
        /// </summary>
        private String serverNamePathId                         = "/Image lift/FTP/Server Name";
        private String serverPortPathId                         = "/Image lift/FTP/Server Port";
        private String usernamePathId                           = "/Image lift/FTP/User Name";
        private String passwordPathId                           = "/Image lift/FTP/User Password";
        private String customizeFilenamePathId                  = "/Image lift/FTP/Customize Filename";
        private String filenamePathId                           = "/Image lift/FTP/File Name";
        private String imageFormatPathId                        = "/Image lift/Image format";
        private String pathPathId                               = "/Image lift/FTP/Path";
        private String maxAppendValuePathId                     = "/Image lift/FTP/Max Append Value";
        private String transferModePathId                       = "/Image lift/Transfer Mode";
        private String whatImagesToBufferId                     = "/Image lift/What images to buffer";
        private String useScriptBaseFormattingPathId            = "/Image lift/FTP/Use Script-Based Formatting";

        /// <summary>
        /// Non-null while a transfer is tracked; a click replaces it only once IsWorking is false,
        /// and UnInit cancels it and clears it.
        /// </summary>
        private ManagerBase.TransmitFtpTransferNowWorker transferFtpImagesWorker;
        
        // Buffered image count in IS buffer
        private int mBufferedImageCount                                 = 0;
        /// <summary>
        /// Set to true when a transfer starts and back to false on completion or timer tick; while
        /// true, Transfer Now stays disabled.
        /// </summary>
        private bool imageDownloadActive                                = false;
        /// <summary>
        /// -1 means the total is not yet known. The first progress event sets it to ImagesLeft + 1,
        /// and each new transfer resets it to -1.
        /// </summary>
        private int _ftpImageTransferCount                              = -1;

        #endregion

        #region Internal Data

        // Parameters we use 
        private BooleanParameter  deleteAfterTransferParameter  = null;

        // parameters, in order as must show in user interface
        private TextParameter    serverNameParameter            = null;
        private IntegerParameter serverPortParameter            = null;
        private TextParameter    usernameParameter              = null;
        private TextParameter    passwordParameter              = null;
        private BooleanParameter customizeFilenameParameter     = null;
        private TextParameter    filenameParameter              = null;
        private EnumerationParameter imageFormatParameter       = null;
        private TextParameter    pathParameter                  = null;
        private IntegerParameter maxAppendValueParameter        = null;
        private EnumerationParameter transferModeParameter      = null;
        // Some devices do not support What Image(s) To Transfer parameter. Even on devices that 
        // do support it, it can only be supported if there is an active imager present because
        // otherwise the image lift tree is not available. In this case, we retrieve it manually.
        private EnumerationParameter whatImagesToBufferParameter    = null;
        /// <summary>
        /// Unlike its neighbours, this parameter is read from mManager.CurrentParameter and not
        /// from the main setup tree.
        /// </summary>
        private BooleanParameter useScriptBaseFormattingParameter   = null;

        #endregion
        /// <summary>
        /// Lets FTPImageSettings_VisibleChanged scroll to the bottom only on the first time the
        /// pane becomes visible.
        /// </summary>
        private bool wasShown = false;

        /// <summary>
        /// InitializeComponent does not create labelPort, so it is created here; it is never added
        /// to a control collection and only holds text for the port's table-view node and for
        /// SetLanguage.
        /// </summary>
        public FTPImageSettings()
        {
            InitializeComponent();
            labelPort = new Label();
        }

        /// <summary>
        /// Reapplies every caption from resources. The enumeration combos are refilled because
        /// their items are localized texts, and the handlers map those texts back to values; before
        /// Init both parameters are null and the combos are skipped.
        /// </summary>
        public override void SetLanguage()
        {
            this.Text = UIResources.GetString("NetworkSettingsTabFTPImage");
            labelServerAddress.Text = UIResources.GetString("lblServerAddress");
            labelPort.Text = UIResources.GetString("lblPort");
            labelUsername.Text = UIResources.GetString("lblPasswordDialogUsername");
            labelPassword.Text = UIResources.GetString("lblPasswordDialogPassword");
            groupBoxFileName.Text = UIResources.GetString("gbFileName");
            radioButtonCustomFileName.Text = UIResources.GetString("rbCustomFileName");
            radioButtonServerGeneratedFileName.Text = UIResources.GetString("rbServerGeneratedFileName");
            labelFileName.Text = UIResources.GetString("lblFileName");
            labelMaxAppendValue.Text = UIResources.GetString("lblMaxAppendValue");
            labelPath.Text = UIResources.GetString("lblPath");
            labelTransferMode.Text = UIResources.GetString("lblTransferMode");
            buttonTransferNow.Text = UIResources.GetString("btnTransferNow");
            labelWhatImagesToTransfer.Text = UIResources.GetString("lblWhatImagesToTransfer");

            if (transferModeParameter != null)
            {
                PaneUtils.InitEnumerationCombo(comboBoxTransferMode, transferModeParameter);
            }
            if (whatImagesToBufferParameter != null)
            {
                PaneUtils.InitEnumerationCombo(comboBoxWhatImagesToTransfer, whatImagesToBufferParameter);
            }

            linkLabelScriptGeneratedName.Text = UIResources.GetString("labelScriptGeneratedName");
        }

        /// <summary>
        /// Returns the same list instance that Init fills, so callers see later Init or Clear
        /// changes.
        /// </summary>
        public ArrayList GetParameters()
        {
            return mContentParameters;
        }

        /// <summary>
        /// Builds the suffix after the file name from the max append value and the image format,
        /// and needs imageFormatParameter to be non-null, which every caller checks first. Zero
        /// gives "." with no counter. Otherwise "1." is left-padded with one zero fewer than the
        /// digit count, so 9999 gives "0001." and 22222 gives "00001.". A format item of "bitmap"
        /// then adds "bmp"; any other format adds "jpg".
        /// </summary>
        private String ExtenstionFromFormat(int maxAppendValue)
        {
            String extension = "1.";
            if (maxAppendValue == 0)
            {
                extension = ".";
            }
            else
            {
                // Math.Max keeps the padding from going negative. A single digit such as 7 has
                // length 1, so padding is 0 and the prefix stays "1.".
                int padding = Math.Max(0, maxAppendValue.ToString().Length - 1);
                extension = extension.PadLeft(extension.Length + padding, '0');
            }

            // Compares against Val2Items rather than the localized items, so the test against
            // "bitmap" gives the same result in every UI language.
            String format = imageFormatParameter.Val2Items[imageFormatParameter.Value].ToString();
            if (format == "bitmap")
            {
                extension += "bmp";
            }
            else
            {
                extension += "jpg";
            }
            return extension;
        }

        /// <summary>
        /// Returns at once, with mManager left unset and all controls unchanged, when the device
        /// cannot configure the FTP layer or has no active imager. Otherwise it wires each
        /// parameter in display order. Each Init subscribes the ValueChanged handlers again, so
        /// UnInit must run between two Inits to keep each handler attached once.
        /// </summary>
        public void Init(ManagerBase manager)
        {
            if (!manager.DeviceDetails.IsCommLayerConfigurable(CommunicationLayerType.Ftp) || !manager.DeviceDetails.IsActiveImager)
            {
                return;
            }

            mManager = manager;
            // Clearing both lists first keeps a second Init from adding duplicate parameters and
            // table-view nodes.
            mContentParameters.Clear();
            ClearTableViewNodes();
            // The header node goes in first so that it precedes the node of every parameter added
            // below.
            AddTableViewNode(new TableViewHeaderNode(this, 1));

            ParameterTree mainSetup = mManager.SetupContainer.MainSetup;

            // These two are fetched first because the max-append section needs the image format to
            // build the extension label. They join mContentParameters only at the end, and only if
            // some other parameter was found.
            deleteAfterTransferParameter = (BooleanParameter)mainSetup.ContentDataObject(deleteAfterTransferId);
            imageFormatParameter = (EnumerationParameter)mainSetup.ContentDataObject(imageFormatPathId);

            // Server name
            serverNameParameter = (TextParameter)mainSetup.ContentDataObject(serverNamePathId);
            // Without a server name, the whole server row is hidden, including the port box that
            // shares it.
            if (serverNameParameter == null)
            {
                labelServerAddress.Visible = false;
                textBoxServerName.Visible = false;
                labelColon.Visible = false;
                numericUpDownPort.Visible = false;
            }
            else
            {
                mContentParameters.Add(serverNameParameter);
                AddTableViewNode(new TableViewDomainNameOrIpAddressNode(labelServerAddress, serverNameParameter));
                labelServerAddress.Visible = true;
                textBoxServerName.Visible = true;
                labelColon.Visible = true;
                numericUpDownPort.Visible = true;
                textBoxServerName.Text = serverNameParameter.ValueString;
                // A Length of 0 means the parameter sets no limit, so MaxLength keeps the TextBox
                // default; the same rule applies to every text field below.
                if (serverNameParameter.Length > 0)
                {
                    textBoxServerName.MaxLength = serverNameParameter.Length;
                }
                serverNameParameter.ValueChanged += new ParameterValueChangedHandler(serverNameParameter_ValueChanged);
            }

            // Server port
            serverPortParameter = (IntegerParameter)mainSetup.ContentDataObject(serverPortPathId);
            // This section sets the same row of controls as the server-name section, so its
            // outcome decides how the row ends up.
            if (serverPortParameter == null)
            {
                labelServerAddress.Visible = false;
                textBoxServerName.Visible = false;
                labelColon.Visible = true;
                numericUpDownPort.Visible = false;
            }
            else
            {
                mContentParameters.Add(serverPortParameter);
                AddTableViewNode(new TableViewIntegerNode(labelPort, serverPortParameter));
                labelServerAddress.Visible = true;
                textBoxServerName.Visible = true;
                labelColon.Visible = true;
                numericUpDownPort.Visible = true;
                // Maximum and Minimum are set before Value because NumericUpDown throws
                // ArgumentOutOfRangeException when Value falls outside the current range.
                numericUpDownPort.Maximum = serverPortParameter.Max;
                numericUpDownPort.Minimum = serverPortParameter.Min;
                numericUpDownPort.Increment = serverPortParameter.Step;
                numericUpDownPort.Value = serverPortParameter.Value;
                serverPortParameter.ValueChanged += new ParameterValueChangedHandler(serverPortParameter_ValueChanged);
            }

            // User name
            usernameParameter = (TextParameter)mainSetup.ContentDataObject(usernamePathId);
            if (usernameParameter == null)
            {
                labelUsername.Visible = false;
                textBoxUsername.Visible = false;
            }
            else
            {
                mContentParameters.Add(usernameParameter);
                AddTableViewNode(new TableViewTextNode(labelUsername, usernameParameter));
                labelUsername.Visible = true;
                textBoxUsername.Visible = true;
                textBoxUsername.Text = usernameParameter.ValueString;
                if (usernameParameter.Length > 0)
                {
                    textBoxUsername.MaxLength = usernameParameter.Length;
                }
                usernameParameter.ValueChanged += new ParameterValueChangedHandler(usernameParameter_ValueChanged);
            }

            // Password
            passwordParameter = (TextParameter)mainSetup.ContentDataObject(passwordPathId);
            if (passwordParameter == null)
            {
                labelPassword.Visible = false;
                textBoxPassword.Visible = false;
            }
            else
            {
                mContentParameters.Add(passwordParameter);
                AddTableViewNode(new TableViewPasswordTextNode(labelPassword, passwordParameter));
                labelPassword.Visible = true;
                textBoxPassword.Visible = true;
                textBoxPassword.Text = passwordParameter.ValueString;
                if (passwordParameter.Length > 0)
                {
                    textBoxPassword.MaxLength = passwordParameter.Length;
                }
                passwordParameter.ValueChanged += new ParameterValueChangedHandler(passwordParameter_ValueChanged);
            }

            // File name options
            Dictionary<Control, BooleanParameter> fileNameOptions = new Dictionary<Control, BooleanParameter>();

            customizeFilenameParameter = (BooleanParameter)mainSetup.ContentDataObject(customizeFilenamePathId);
            if (customizeFilenameParameter == null)
            {
                radioButtonCustomFileName.Visible = false;
                radioButtonServerGeneratedFileName.Visible = false;
            }
            else
            {
                mContentParameters.Add(customizeFilenameParameter);
                fileNameOptions.Add(radioButtonCustomFileName, customizeFilenameParameter);
                radioButtonCustomFileName.Visible = true;
                radioButtonServerGeneratedFileName.Visible = true;
                customizeFilenameParameter.ValueChanged += new ParameterValueChangedHandler(customizeFilenameParameter_ValueChanged);
            }

            // If this parameter is missing, both the script radio button and its link are hidden,
            // and the group offers only the custom and server-generated options.
            useScriptBaseFormattingParameter = (BooleanParameter)mManager.CurrentParameter(useScriptBaseFormattingPathId);
            if (useScriptBaseFormattingParameter == null)
            {
                radioButtonScriptGeneratedFileName.Visible = false;
                linkLabelScriptGeneratedName.Visible = false;
            }
            else
            {
                mContentParameters.Add(useScriptBaseFormattingParameter);
                fileNameOptions.Add(linkLabelScriptGeneratedName, useScriptBaseFormattingParameter);
                radioButtonScriptGeneratedFileName.Visible = true;
                linkLabelScriptGeneratedName.Visible = true;
                useScriptBaseFormattingParameter.ValueChanged += new ParameterValueChangedHandler(useScriptBaseFormattingParameter_ValueChanged);
            }

            // The group is shown only if at least one flag parameter exists. This is checked
            // before the server-generated entry, which is always added, would make the count
            // non-zero.
            groupBoxFileName.Visible = fileNameOptions.Count > 0;
            fileNameOptions.Add(radioButtonServerGeneratedFileName, null);
            AddTableViewNode(new TableViewComplexEnumerationNode(groupBoxFileName, fileNameOptions));
            // Setting Checked raises the radio buttons' CheckedChanged handlers, which write the
            // chosen option back into the flag parameters.
            UpdateFtpNameRadioButtonStates();

            // File name
            filenameParameter = (TextParameter)mainSetup.ContentDataObject(filenamePathId);
            if (filenameParameter == null)
            {
                labelFileName.Visible = false;
                textBoxFileName.Visible = false;
                labelExtension.Visible = false;
            }
            else
            {
                mContentParameters.Add(filenameParameter);
                AddTableViewNode(new TableViewTextNode(labelFileName, filenameParameter));
                labelFileName.Visible = true;
                textBoxFileName.Visible = true;
                labelExtension.Visible = true;
                textBoxFileName.Text = filenameParameter.ValueString;
                if (filenameParameter.Length > 0)
                {
                    textBoxFileName.MaxLength = filenameParameter.Length;
                }
                filenameParameter.ValueChanged += new ParameterValueChangedHandler(filenameParameter_ValueChanged);
            }

            // Max append value
            maxAppendValueParameter = (IntegerParameter)mainSetup.ContentDataObject(maxAppendValuePathId);
            // Missing max-append support hides only the counter row; the extension label is
            // handled in the file-name and final sections.
            if (maxAppendValueParameter == null)
            {
                labelMaxAppendValue.Visible = false;
                numericUpDownMaxAppendValue.Visible = false;
            }
            else
            {
                mContentParameters.Add(maxAppendValueParameter);
                AddTableViewNode(new TableViewIntegerNode(labelMaxAppendValue, maxAppendValueParameter));
                labelMaxAppendValue.Visible = true;
                numericUpDownMaxAppendValue.Visible = true;
                numericUpDownMaxAppendValue.Maximum = maxAppendValueParameter.Max;
                numericUpDownMaxAppendValue.Minimum = maxAppendValueParameter.Min;
                numericUpDownMaxAppendValue.Increment = maxAppendValueParameter.Step;
                numericUpDownMaxAppendValue.Value = maxAppendValueParameter.Value;
                // The extension is built here from the parameter value; the final section builds
                // it again from the control once the image format is known to exist.
                if (imageFormatParameter != null)
                    labelExtension.Text = ExtenstionFromFormat(maxAppendValueParameter.Value);
                maxAppendValueParameter.ValueChanged += new ParameterValueChangedHandler(maxAppendValueParameter_ValueChanged);
            }

            // Path
            pathParameter = (TextParameter)mainSetup.ContentDataObject(pathPathId);
            if (pathParameter == null)
            {
                labelPath.Visible = false;
                textBoxPath.Visible = false;
            }
            else
            {
                mContentParameters.Add(pathParameter);
                AddTableViewNode(new TableViewTextNode(labelPath, pathParameter));
                labelPath.Visible = true;
                textBoxPath.Visible = true;
                textBoxPath.Text = pathParameter.ValueString;
                if (pathParameter.Length > 0)
                {
                    textBoxPath.MaxLength = pathParameter.Length;
                }
                pathParameter.ValueChanged += new ParameterValueChangedHandler(pathParameter_ValueChanged);
            }

            // Transfer mode
            transferModeParameter = (EnumerationParameter)mainSetup.ContentDataObject(transferModePathId);
            // Transfer Now has no meaning without a transfer mode, so it is hidden together with
            // the mode combo.
            if (transferModeParameter == null)
            {
                labelTransferMode.Visible = false;
                comboBoxTransferMode.Visible = false;
                buttonTransferNow.Visible = false;
            }
            else
            {
                mContentParameters.Add(transferModeParameter);
                AddTableViewNode(new TableViewEnumerationNode(labelTransferMode, transferModeParameter));
                labelTransferMode.Visible = true;
                comboBoxTransferMode.Visible = true;
                buttonTransferNow.Visible = true;
                PaneUtils.InitEnumerationCombo(comboBoxTransferMode, transferModeParameter);
                transferModeParameter.ValueChanged += new ParameterValueChangedHandler(transferModeParameter_ValueChanged);
            }

            // What images to transfer
            if (mManager.DeviceDetails.IsFTPImageSupportedButImageLiftIsNot)
            {
                whatImagesToBufferParameter = (EnumerationParameter)mainSetup.ContentDataObject(whatImagesToBufferId);
            }

            if (whatImagesToBufferParameter == null)
            {
                comboBoxWhatImagesToTransfer.Visible = false;
                labelWhatImagesToTransfer.Visible = false;
            }
            else
            {
                mContentParameters.Add(whatImagesToBufferParameter);
                comboBoxWhatImagesToTransfer.Visible = true;
                labelWhatImagesToTransfer.Visible = true;
                PaneUtils.InitEnumerationCombo(comboBoxWhatImagesToTransfer, whatImagesToBufferParameter);
                whatImagesToBufferParameter.ValueChanged += new ParameterValueChangedHandler(whatImagesToBufferParameter_ValueChanged);
                AddTableViewNode(new TableViewEnumerationNode(labelWhatImagesToTransfer, whatImagesToBufferParameter));
            }

            // True when the selected buffering option's localized text differs from the "None"
            // resource; only then is an invalid server name flagged.
            bool name = false;
            if (whatImagesToBufferParameter != null)
            {
                name = ((String)(whatImagesToBufferParameter.Val2ItemLocalized[whatImagesToBufferParameter.Value]) != UIResources.GetString("None"));
            }

            // The error is cleared when the name is valid or nothing is buffered. For example,
            // text that fails ValidDomainNameOrIPAddress shows the error with a buffering option
            // such as "All", but not with "None".
            if (serverNameParameter != null)
                errorProviderDomainName.SetError(textBoxServerName, GenericUtils.ValidDomainNameOrIPAddress(textBoxServerName.Text) || !name ? String.Empty : UIResources.GetString("errorInvalidDomainNameIPAddress"));

            // Delete-after-transfer and image format are appended only when some other FTP
            // parameter exists, so they always sit at the end of the list.
            if (mContentParameters.Count > 0)
            {
                if (deleteAfterTransferParameter != null)
                {
                    mContentParameters.Add(deleteAfterTransferParameter);
                }

                if (imageFormatParameter == null)
                {
                    labelExtension.Visible = false;
                }
                else
                {
                    mContentParameters.Add(imageFormatParameter);
                    labelExtension.Visible = true;
                    // Reads the control rather than the parameter. The control holds the max
                    // append value when that parameter exists; otherwise it keeps the designer
                    // value 22222, which gives "00001." plus the extension.
                    labelExtension.Text = ExtenstionFromFormat((int)numericUpDownMaxAppendValue.Value);
                    imageFormatParameter.ValueChanged += new ParameterValueChangedHandler(imageFormatParameter_ValueChanged);
                }
            }

            // The button state is computed once all inputs are known; the dependent-parameter
            // subscription is made last, after every field is assigned.
            SetTransferNowEnable();
            SubscribeDependentParams();
        }

        /// <summary>
        /// Detaches the ValueChanged handlers that Init added, stops any transfer, and then clears
        /// the table-view nodes and base-class state; it returns true in every case.
        /// </summary>
        public bool UnInit(SetupTree setupTree, ManagerBase manager)
        {
            if (serverNameParameter != null)
                serverNameParameter.ValueChanged -= new ParameterValueChangedHandler(serverNameParameter_ValueChanged);
            if (serverPortParameter != null)
                serverPortParameter.ValueChanged -= new ParameterValueChangedHandler(serverPortParameter_ValueChanged);
            if (usernameParameter != null)
                usernameParameter.ValueChanged -= new ParameterValueChangedHandler(usernameParameter_ValueChanged);
            if (passwordParameter != null)
                passwordParameter.ValueChanged -= new ParameterValueChangedHandler(passwordParameter_ValueChanged);
            if (customizeFilenameParameter != null)
                customizeFilenameParameter.ValueChanged -= new ParameterValueChangedHandler(customizeFilenameParameter_ValueChanged);
            if (filenameParameter != null)
                filenameParameter.ValueChanged -= new ParameterValueChangedHandler(filenameParameter_ValueChanged);
            if (imageFormatParameter != null)
                imageFormatParameter.ValueChanged -= new ParameterValueChangedHandler(imageFormatParameter_ValueChanged);
            if (pathParameter != null)
                pathParameter.ValueChanged -= new ParameterValueChangedHandler(pathParameter_ValueChanged);
            if (maxAppendValueParameter != null)
                maxAppendValueParameter.ValueChanged -= new ParameterValueChangedHandler(maxAppendValueParameter_ValueChanged);
            if (transferModeParameter != null)
                transferModeParameter.ValueChanged -= new ParameterValueChangedHandler(transferModeParameter_ValueChanged);

            // Finishing with failure while the worker reference is still set matters, because
            // OnFtpImageTransferCompleted detaches the worker and progress handlers only when that
            // reference is non-null.
            if (transferFtpImagesWorker != null)
            {
                if (transferFtpImagesWorker.IsWorking)
                {
                    transferFtpImagesWorker.Cancel();
                }

                if (progressDialog != null)
                {
                    // Marks the open dialog as failed and enables its close button before the
                    // reference is dropped.
                    OnFtpImageTransferCompleted(false);
                    progressDialog = null;
                }
                transferFtpImagesWorker = null;
            }

            UnSubscribeDependentParams();
            ClearTableViewNodes();
            UnInitPaneTabPageBase();
            return true;
        }

        /// <summary>
        /// A missing flag parameter counts as false. Custom wins when its flag is set, script when
        /// its flag is set, and server-generated when neither is set; for example, customize false
        /// and script false checks only the server option.
        /// </summary>
        private void UpdateFtpNameRadioButtonStates()
        {
            bool customName = customizeFilenameParameter != null && customizeFilenameParameter.Value;
            bool scriptName = useScriptBaseFormattingParameter != null && useScriptBaseFormattingParameter.Value;
            bool serverName = !customName && !scriptName;

            radioButtonCustomFileName.Checked = customName;
            radioButtonServerGeneratedFileName.Checked = serverName;
            radioButtonScriptGeneratedFileName.Checked = scriptName;
        }

        /// <summary>
        /// The setter re-runs SetTransferNowEnable, so assigning a count such as 0 disables
        /// Transfer Now at once.
        /// </summary>
        public int BufferedImageCount
        {
            get { return mBufferedImageCount; }
            set
            {
                mBufferedImageCount = value;
                SetTransferNowEnable();
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Cut()
        {
            if (!this.Visible)
                return;

            if (textBoxServerName.SelectionLength > 0 && textBoxServerName.Focused)
                textBoxServerName.Cut();
            if (textBoxUsername.SelectionLength > 0 && textBoxUsername.Focused)
                textBoxUsername.Cut();
            if (textBoxPassword.SelectionLength > 0 && textBoxPassword.Focused)
                textBoxPassword.Cut();
            if (textBoxFileName.SelectionLength > 0 && textBoxFileName.Focused)
                textBoxFileName.Cut();
            if (textBoxPath.SelectionLength > 0 && textBoxPath.Focused)
                textBoxPath.Cut();
            if (numericUpDownPort.SelectionLength > 0 && numericUpDownPort.Focused)
                numericUpDownPort.Cut();
            if (numericUpDownMaxAppendValue.SelectionLength > 0 && numericUpDownMaxAppendValue.Focused)
                numericUpDownMaxAppendValue.Cut();
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Copy()
        {
            if (!this.Visible)
                return;

            if (textBoxServerName.SelectionLength > 0 && textBoxServerName.Focused)
                textBoxServerName.Copy();
            if (textBoxUsername.SelectionLength > 0 && textBoxUsername.Focused)
                textBoxUsername.Copy();
            if (textBoxPassword.SelectionLength > 0 && textBoxPassword.Focused)
                textBoxPassword.Copy();
            if (textBoxFileName.SelectionLength > 0 && textBoxFileName.Focused)
                textBoxFileName.Copy();
            if (textBoxPath.SelectionLength > 0 && textBoxPath.Focused)
                textBoxPath.Copy();
            if (comboBoxWhatImagesToTransfer.Focused)
                Clipboard.SetDataObject(comboBoxWhatImagesToTransfer.Text, true);
            if (comboBoxTransferMode.Focused)
                Clipboard.SetDataObject(comboBoxTransferMode.Text, true);
            if (numericUpDownPort.SelectionLength > 0 && numericUpDownPort.Focused)
                numericUpDownPort.Copy();
            if (numericUpDownMaxAppendValue.SelectionLength > 0 && numericUpDownMaxAppendValue.Focused)
                numericUpDownMaxAppendValue.Copy();
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern.")]
        public override void Paste()
        {
            if (!this.Visible)
                return;

            if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
            {
                if (textBoxServerName.Focused)
                    textBoxServerName.Paste();
                if (textBoxUsername.Focused)
                    textBoxUsername.Paste();
                if (textBoxPassword.Focused)
                    textBoxPassword.Paste();
                if (textBoxFileName.Focused)
                    textBoxFileName.Paste();
                if (textBoxPath.Focused)
                    textBoxPath.Paste();
                if (numericUpDownPort.Focused)
                    numericUpDownPort.Paste();
                if (numericUpDownMaxAppendValue.Focused)
                    numericUpDownMaxAppendValue.Paste();
            }
        }

        /// <summary>
        /// We need to subscribe to parameters that affect the controls we are showing.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Returns early until Init has set mManager, because every expression is evaluated
            // through it.
            if (mManager == null)
            {
                return;
            }
            bool showFTPFields = false;
            bool enableFTPFields = false;
            //Update Ftp path
            if (serverNameParameter != null)
            {
                showFTPFields = mManager.EvaluateExpression(serverNameParameter.Show, serverNameParameter);
                enableFTPFields = mManager.EvaluateExpression(serverNameParameter.State, serverNameParameter);
            }

            if (serverPortParameter != null)
            {
                showFTPFields = showFTPFields && mManager.EvaluateExpression(serverPortParameter.Show, serverPortParameter);
                enableFTPFields = enableFTPFields && mManager.EvaluateExpression(serverPortParameter.State, serverPortParameter);
            }

            labelServerAddress.Visible = textBoxServerName.Visible = labelColon.Visible = numericUpDownPort.Visible = showFTPFields;
            labelServerAddress.Enabled = textBoxServerName.Enabled = labelColon.Enabled = numericUpDownPort.Enabled = enableFTPFields;

            if (usernameParameter != null)
            {
                labelUsername.Visible = textBoxUsername.Visible = mManager.EvaluateExpression(usernameParameter.Show, usernameParameter);
                labelUsername.Enabled = textBoxUsername.Enabled = mManager.EvaluateExpression(usernameParameter.State, usernameParameter);
            }

            if (passwordParameter != null)
            {
                labelPassword.Visible = textBoxPassword.Visible = mManager.EvaluateExpression(passwordParameter.Show, passwordParameter);
                labelPassword.Enabled = textBoxPassword.Enabled = mManager.EvaluateExpression(passwordParameter.State, passwordParameter);
            }

            if (customizeFilenameParameter != null)
            {
                radioButtonCustomFileName.Visible = radioButtonServerGeneratedFileName.Visible = mManager.EvaluateExpression(customizeFilenameParameter.Show, customizeFilenameParameter);
                radioButtonCustomFileName.Enabled = radioButtonServerGeneratedFileName.Enabled = mManager.EvaluateExpression(customizeFilenameParameter.State, customizeFilenameParameter);
            }

            bool showFilenameFields = false;
            bool enableFilenameFields = false;

            if (filenameParameter != null)
            {
                // The chained assignments set both controls and remember the result, so the
                // extension label below can combine it with the image format's expression.
                showFilenameFields = labelFileName.Visible = textBoxFileName.Visible = mManager.EvaluateExpression(filenameParameter.Show, filenameParameter);
                enableFilenameFields = labelFileName.Enabled = textBoxFileName.Enabled = mManager.EvaluateExpression(filenameParameter.State, filenameParameter);
            }

            if (imageFormatParameter != null)
            {
                showFilenameFields = showFilenameFields && mManager.EvaluateExpression(imageFormatParameter.Show,imageFormatParameter);
                enableFilenameFields = enableFilenameFields && mManager.EvaluateExpression(imageFormatParameter.State, imageFormatParameter);
            }

            labelExtension.Visible = showFilenameFields;
            labelExtension.Enabled = enableFilenameFields;

            if (pathParameter != null)
            {
                labelPath.Visible = textBoxPath.Visible = mManager.EvaluateExpression(pathParameter.Show, pathParameter);
                labelPath.Enabled = textBoxPath.Enabled = mManager.EvaluateExpression(pathParameter.State, pathParameter);
            }
            
            if (maxAppendValueParameter != null)
            {
                labelMaxAppendValue.Visible = numericUpDownMaxAppendValue.Visible = mManager.EvaluateExpression(maxAppendValueParameter.Show, maxAppendValueParameter);
                labelMaxAppendValue.Enabled = numericUpDownMaxAppendValue.Enabled = mManager.EvaluateExpression(maxAppendValueParameter.State, maxAppendValueParameter);
            }

            if (transferModeParameter != null)
            {
                comboBoxTransferMode.Visible = buttonTransferNow.Visible = mManager.EvaluateExpression(transferModeParameter.Show, transferModeParameter);
                // Only the combo follows the State expression; the button's Enabled state comes
                // from SetTransferNowEnable and its own rules.
                comboBoxTransferMode.Enabled = mManager.EvaluateExpression(transferModeParameter.State, transferModeParameter);
                SetTransferNowEnable();
            }
            
            if (whatImagesToBufferParameter != null)
            {
                comboBoxWhatImagesToTransfer.Visible = mManager.EvaluateExpression(whatImagesToBufferParameter.Show, whatImagesToBufferParameter);
                comboBoxWhatImagesToTransfer.Enabled = mManager.EvaluateExpression(whatImagesToBufferParameter.State, whatImagesToBufferParameter);
            }
        }

        /// <summary>
        /// When a subscriber exists, it supplies the buffered image count; otherwise the pane
        /// queries the manager itself.
        /// </summary>
        internal event EventHandler ReadBufferedImageCount;
        /// <summary>
        /// Without a subscriber, refreshes the setup status and copies ImageSlotCount into
        /// BufferedImageCount. That assignment re-runs SetTransferNowEnable, and it happens only
        /// when the status container and statistics both exist.
        /// </summary>
        private void OnReadBufferedImageCount()
        {
            if (ReadBufferedImageCount != null)
            {
                ReadBufferedImageCount(this, new EventArgs());
            }
            else
            {
                mManager.UpdateSetupStatus();
                if (mManager.SetupContainer.StatusContainer != null && mManager.SetupContainer.StatusContainer.Statistics != null)
                {
                    BufferedImageCount = mManager.SetupContainer.StatusContainer.Statistics.ImageSlotCount;
                }
            }
        }

        /// <summary>
        /// Enables Transfer Now only when at least one image is buffered, the mode's localized text
        /// equals the "OnRequest" resource, no download is active, and the server name has
        /// non-blank text. For example, 3 buffered images in on-request mode with a name of "  "
        /// stay disabled, because Trim leaves length 0.
        /// </summary>
        private void SetTransferNowEnable()
        {
            bool onRequest = false;
            if (transferModeParameter != null)
            {
              onRequest = ((String)(transferModeParameter.Val2ItemLocalized[transferModeParameter.Value]) == UIResources.GetString("OnRequest"));
            }
          
            buttonTransferNow.Enabled = (BufferedImageCount > 0 && onRequest && !imageDownloadActive && serverNameParameter != null && serverNameParameter.ValueString.Trim().Length > 0);
        }
        /// <summary>
        /// Finishes a transfer in either outcome, and needs progressDialog to be non-null.
        /// Detaching both worker handlers and the progress handler is harmless for the ones never
        /// attached, because removing an absent delegate does nothing. The finally block enables
        /// the dialog's close button even if a step above throws.
        /// </summary>
        private void OnFtpImageTransferCompleted(bool success)
        {
            try
            {
                if(transferFtpImagesWorker != null)
                {
                    transferFtpImagesWorker.Failed -= new TaskMessageHandler(transferFtpImagesWorker_Failed);
                    transferFtpImagesWorker.Completed -= new EventHandler(transferFtpImagesWorker_Completed);
                    mManager.HttpFtpImageUploadProgress -= new HttpFtpImageUploadProgressHandler(mManager_HttpFtpImageUploadProgress);
                }
              
                if (success)
                {
                    progressDialog.SetFileNameState(UIResources.GetString("mbFTPImageTransferComplete"));
                    progressDialog.AddMessage(UIResources.GetString("mbFTPImageTransferComplete"));
                    // Sets the bar to 100 of 100, so a successful transfer always ends with a full
                    // bar.
                    progressDialog.SetProgressState(0, 100, 100);
                }
                else
                {
                    progressDialog.SetFileNameState(UIResources.GetString("mbFTPImageTransferFailed"));
                    progressDialog.AddMessage(UIResources.GetString("mbFTPImageTransferFailed"));
                    progressDialog.ForeColor = Color.Red;
                }

                // With delete-after-transfer on, the buffered count is read again so the button
                // state reflects the current buffer.
                if ((deleteAfterTransferParameter != null) && deleteAfterTransferParameter.Value)
                {
                    OnReadBufferedImageCount();
                }

                imageDownloadActive = false;
                panelFTPImage.Enabled = true;
                SetTransferNowEnable();
                this.Cursor = Cursors.Default;
            }
            finally
            {
                progressDialog.SetButtonState(true, null);
            }
        }

        private void transferFtpImagesWorker_Failed(object sender, TaskMessageArgs e)
        {
            OnFtpImageTransferCompleted(false);
        }

        private void transferFtpImagesWorker_Completed (object sender, EventArgs e)
        {
            OnFtpImageTransferCompleted(true);
        }

        /// <summary>
        /// Progress events drive the dialog on devices that send them. If the first event has
        /// ImagesLeft 4, the total becomes 5 and transfered is 5 - 4 = 1; the next event with 3
        /// left gives 2. Finishing and Failed set transfered to the total and finish the transfer.
        /// </summary>
        private void mManager_HttpFtpImageUploadProgress(object sender, HttpFtpImageUploadProgreesEventArgs e)
        {
            if (_ftpImageTransferCount < 0)
            {
                //We can't predict image count at this moment.
                _ftpImageTransferCount = e.ImagesLeft + 1;
            }

            String message = null;
            String fileName = null;
            int transfered = _ftpImageTransferCount - e.ImagesLeft;
            bool allDone = false;
            bool success = true;

            switch (e.Status)
            {
                case HttpFtpImageUploadStatus.Starting:
                    // Starting always sets the status line; the message list gets a line only when
                    // the event carries a file name.
                    message = string.Format(UIResources.GetString("formatMsgTransferringImage"), e.ImageFileName);
                    if (!string.IsNullOrEmpty(e.ImageFileName))
                    {
                        fileName = string.Format(UIResources.GetString("formatMsgTransferringImage"), e.ImageFileName);
                    }
                    break;
                case HttpFtpImageUploadStatus.Finishing:
                    transfered = _ftpImageTransferCount;
                    allDone = true;
                    success = true;
                    break;
                case HttpFtpImageUploadStatus.Failed:
                    if (!string.IsNullOrEmpty(e.ImageFileName))
                    {
                        fileName = e.ImageFileName;
                    }
                    transfered = _ftpImageTransferCount;
                    allDone = true;
                    success = false;
                    break;
                default:
                    // Unknown statuses are only logged; the dialog still gets a progress update
                    // below.
                    Debug.print(e, 3, String.Format("Error: Invalid status in FTP image upload progress message ({0})", (int)e.Status));
                    break;
            }
            
            if (!string.IsNullOrEmpty(message))
            {
                progressDialog.SetFileNameState(message);
            }

            // The list entry is the formatted text for Starting and the bare file name for Failed;
            // for Finishing, fileName stays null.
            if (!string.IsNullOrEmpty(e.ImageFileName))
            {
                progressDialog.AddMessage(fileName);
            }
            
            progressDialog.SetProgressState(0, _ftpImageTransferCount, transfered);

            // Update repaints the dialog immediately, so each event shows without waiting for the
            // next paint cycle.
            progressDialog.Update();

            // Completion comes from here for devices that use progress events; other devices
            // finish through the worker's Completed event.
            if (allDone)
            {
                OnFtpImageTransferCompleted(success);
            }
        }

        /// <summary>
        /// Besides refreshing the text box, it recomputes the button state, since a blank name
        /// disables Transfer Now, and re-validates the name against the current buffering option.
        /// </summary>
        private void serverNameParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxServerName.Text = serverNameParameter.ValueString;
            SetTransferNowEnable();

            bool name = false;
            if (whatImagesToBufferParameter != null)
            {
              name = ((String)(whatImagesToBufferParameter.Val2ItemLocalized[whatImagesToBufferParameter.Value]) != UIResources.GetString("None"));
            }
          
            if(serverNameParameter != null)
              errorProviderDomainName.SetError(textBoxServerName, GenericUtils.ValidDomainNameOrIPAddress(textBoxServerName.Text.ToString()) || !name ? String.Empty : UIResources.GetString("errorInvalidDomainNameIPAddress"));
        }

        private void serverPortParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Assigning Value outside the control's Min/Max range would throw; the range was
            // copied from this parameter in Init.
            numericUpDownPort.Value = serverPortParameter.Value;
        }

        private void usernameParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxUsername.Text = usernameParameter.ValueString;
        }
        
        private void passwordParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxPassword.Text = passwordParameter.ValueString;
        }

        private void customizeFilenameParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // Both flag handlers rebuild the radio buttons from the combined flags rather than
            // from the flag that changed.
            UpdateFtpNameRadioButtonStates();
        }
        
        private void useScriptBaseFormattingParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            UpdateFtpNameRadioButtonStates();
        }

        private void filenameParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxFileName.Text = filenameParameter.ValueString;
        }

        /// <summary>
        /// Uses the parameter's max append value, so the suffix changes with the new format even if
        /// the counter control has not been committed.
        /// </summary>
        private void imageFormatParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if(maxAppendValueParameter != null)
              labelExtension.Text = this.ExtenstionFromFormat(maxAppendValueParameter.Value);
        }

        private void pathParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            textBoxPath.Text = pathParameter.ValueString;
        }
        
        private void maxAppendValueParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            numericUpDownMaxAppendValue.Value = maxAppendValueParameter.Value;
            if (imageFormatParameter != null)
                labelExtension.Text = this.ExtenstionFromFormat(maxAppendValueParameter.Value);
        }

        /// <summary>
        /// Setting SelectedItem raises SelectedIndexChanged, which writes the same value back to
        /// the parameter.
        /// </summary>
        private void transferModeParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            comboBoxTransferMode.SelectedItem = transferModeParameter.Val2ItemLocalized[transferModeParameter.Value];
            SetTransferNowEnable();
        }

        /// <summary>
        /// A change of buffering option can turn the server-name error on or off, so validation
        /// runs again here.
        /// </summary>
        private void whatImagesToBufferParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            comboBoxWhatImagesToTransfer.SelectedItem = whatImagesToBufferParameter.Val2ItemLocalized[whatImagesToBufferParameter.Value];
            bool name = false;
            if (whatImagesToBufferParameter != null)
            {
                name = ((String)(whatImagesToBufferParameter.Val2ItemLocalized[whatImagesToBufferParameter.Value]) != UIResources.GetString("None"));
            }

            if (serverNameParameter != null)
                errorProviderDomainName.SetError(textBoxServerName, GenericUtils.ValidDomainNameOrIPAddress(textBoxServerName.Text.ToString()) || !name ? String.Empty : UIResources.GetString("errorInvalidDomainNameIPAddress"));
        }

        #region User interface event handling
        
        /// <summary>
        /// Enter commits the text only if it is a valid domain name or IP address; otherwise it
        /// beeps, shows the error, and leaves the parameter unchanged.
        /// </summary>
        private void textBoxServerName_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return)
              if (GenericUtils.ValidDomainNameOrIPAddress(textBoxServerName.Text.ToString()))
              {
                  errorProviderDomainName.SetError(textBoxServerName, String.Empty);
                  serverNameParameter.ValueString = textBoxServerName.Text;
              }
              else
              {
                  SystemSounds.Beep.Play();
                  errorProviderDomainName.SetError(textBoxServerName, UIResources.GetString("errorInvalidDomainNameIPAddress"));
              }
        }
        
        /// <summary>
        /// Focus loss applies the same validation as Enter, guarded against a missing parameter.
        /// </summary>
        private void textBoxServerName_Leave(object sender, EventArgs e)
        {
            if(serverNameParameter != null)
                if (GenericUtils.ValidDomainNameOrIPAddress(textBoxServerName.Text.ToString()))
                {
                    errorProviderDomainName.SetError(textBoxServerName, String.Empty);
                    serverNameParameter.ValueString = textBoxServerName.Text;
                }
                else
                {
                    SystemSounds.Beep.Play();
                    errorProviderDomainName.SetError(textBoxServerName, UIResources.GetString("errorInvalidDomainNameIPAddress"));
                }
        }

        /// <summary>
        /// Enter commits the spinner value; Convert.ToInt32 turns the decimal Value into the
        /// parameter's integer.
        /// </summary>
        private void numericUpDownPort_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                serverPortParameter.Value = Convert.ToInt32(numericUpDownPort.Value);
        }

        /// <summary>
        /// After committing, an emptied text box is refilled from Value, because NumericUpDown
        /// keeps its last Value when the text is cleared.
        /// </summary>
        private void numericUpDownPort_Leave(object sender, EventArgs e)
        {
            if (serverPortParameter != null)
                serverPortParameter.Value = Convert.ToInt32(numericUpDownPort.Value);

            if (numericUpDownPort.Text == "")
                numericUpDownPort.Text = numericUpDownPort.Value.ToString();
        }
        /// <summary>
        /// Commits on mouse-up so that clicks on the spin arrows take effect without leaving the
        /// control.
        /// </summary>
        private void numericUpDownPort_MouseUp(object sender, MouseEventArgs e)
        {
            serverPortParameter.Value = Convert.ToInt32(numericUpDownPort.Value);
        }
        
        /// <summary>
        /// Text fields commit on Enter and on focus loss; unlike the server name, these values are
        /// not validated.
        /// </summary>
        private void textBoxUsername_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return)
                usernameParameter.ValueString = textBoxUsername.Text;
        }
        
        private void textBoxUsername_Leave(object sender, EventArgs e)
        {
            if(usernameParameter != null)
                usernameParameter.ValueString = textBoxUsername.Text;
        }
        
        private void textBoxPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return)
                passwordParameter.ValueString = textBoxPassword.Text;
        }
        
        private void textBoxPassword_Leave(object sender, EventArgs e)
        {
            if(passwordParameter != null)
                passwordParameter.ValueString = textBoxPassword.Text;
        }
        
        /// <summary>
        /// Each radio handler acts only on the button being checked, so the event raised by the
        /// button being unchecked writes nothing.
        /// </summary>
        private void radioButtonCustomFileName_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonCustomFileName.Checked)
            {
                if (customizeFilenameParameter != null)
                {
                    customizeFilenameParameter.Value = true;
                }
                if (useScriptBaseFormattingParameter != null)
                {
                    useScriptBaseFormattingParameter.Value = false;
                }
            }
        }

        private void radioButtonServerGeneratedFileName_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonServerGeneratedFileName.Checked)
            {
                if (customizeFilenameParameter != null)
                {
                    customizeFilenameParameter.Value = false;
                }
                if (useScriptBaseFormattingParameter != null)
                {
                    useScriptBaseFormattingParameter.Value = false;
                }
            }
        }
        private void radioButtonScriptGeneratedFileName_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonScriptGeneratedFileName.Checked)
            {
                if (customizeFilenameParameter != null)
                {
                    customizeFilenameParameter.Value = false;
                }
                if (useScriptBaseFormattingParameter != null)
                {
                    useScriptBaseFormattingParameter.Value = true;
                }
            }
        }

        /// <summary>
        /// Chooses which characters to block based on where the caret sits. position is the last
        /// index of either of two character codes, at least 0, and becomes the text length when the
        /// typed key is one of them. At or before position, the path-based set is used; after it,
        /// Path.GetInvalidFileNameChars. For "ab" with the caret at 2, position is 0, so the
        /// file-name set applies.
        /// </summary>
        private void textBoxFileName_KeyPress(object sender, KeyPressEventArgs e)
        {
            char[] illegals = Path.GetInvalidFileNameChars();
            char[] allowedInPathAndExtension = Path.GetInvalidPathChars();
            // The array is two entries longer than the invalid-path set. The slot at the old
            // length receives one extra code, the last copied slot is replaced by "?", and the
            // final slot keeps the default char.
            char[] unAllowedInFile = new char[allowedInPathAndExtension.Length + 2];
            Array.Copy(allowedInPathAndExtension, unAllowedInFile, allowedInPathAndExtension.Length);
            unAllowedInFile[allowedInPathAndExtension.Length] = (char)42;
            unAllowedInFile[allowedInPathAndExtension.Length - 1] = Convert.ToChar("?");
            int position = Math.Max(0, textBoxFileName.Text.LastIndexOf((char)47));
            position = Math.Max(position, textBoxFileName.Text.LastIndexOf((char)92));
            if (e.KeyChar == (char)47 || e.KeyChar == (char)92)
                position = textBoxFileName.Text.Length;
            char[] illegalSet = (textBoxFileName.SelectionStart <= position) ? unAllowedInFile : illegals;
            foreach (char illegalChar in illegalSet)
            {
                if (illegalChar == e.KeyChar)
                {
                    // Codes 1 to 31 are never blocked even when listed, so control keys such as
                    // backspace still work.
                    if ((e.KeyChar < 1) || (e.KeyChar > 31))
                    {
                        e.Handled = true;
                        SystemSounds.Beep.Play();
                    }
                }
            }
        }
        
        private void textBoxFileName_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return)
                filenameParameter.ValueString = textBoxFileName.Text;
        }
        
        private void textBoxFileName_Leave(object sender, EventArgs e)
        {
            if(filenameParameter != null)
                filenameParameter.ValueString = textBoxFileName.Text;
        }
        
        /// <summary>
        /// Blocks only characters from Path.GetInvalidPathChars, with the same exemption for codes
        /// 1 to 31.
        /// </summary>
        private void textBoxPath_KeyPress(object sender, KeyPressEventArgs e)
        {
            char[] illegals = Path.GetInvalidPathChars();
            foreach (char illegalChar in illegals)
            {
                if (illegalChar == e.KeyChar)
                {
                    if ((e.KeyChar < 1) || (e.KeyChar > 31))
                    {
                        e.Handled = true;
                        SystemSounds.Beep.Play();
                    }
                }
            }
        }
        
        private void textBoxPath_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Return)
                pathParameter.ValueString = textBoxPath.Text;
        }
        
        private void textBoxPath_Leave(object sender, EventArgs e)
        {
            if(pathParameter != null)
                pathParameter.ValueString = textBoxPath.Text;
        }

        private void numericUpDownMaxAppendValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                maxAppendValueParameter.Value = Convert.ToInt32(numericUpDownMaxAppendValue.Value);
        }

        private void numericUpDownMaxAppendValue_Leave(object sender, EventArgs e)
        {
            if (maxAppendValueParameter != null)
                maxAppendValueParameter.Value = Convert.ToInt32(numericUpDownMaxAppendValue.Value);
            if(numericUpDownMaxAppendValue.Text == "")
                numericUpDownMaxAppendValue.Text = numericUpDownMaxAppendValue.Value.ToString();
        }
        private void numericUpDownMaxAppendValue_MouseUp(object sender, MouseEventArgs e)
        {
            maxAppendValueParameter.Value = Convert.ToInt32(numericUpDownMaxAppendValue.Value);
        }

        /// <summary>
        /// Maps the selected localized text back to the enumeration value through
        /// ItemLocalizedToVal.
        /// </summary>
        private void comboBoxTransferMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            transferModeParameter.Value = (int)transferModeParameter.ItemLocalizedToVal[comboBoxTransferMode.SelectedItem];
        }

        /// <summary>
        /// Starts a transfer only when no worker is running; a finished worker is dropped first, so
        /// clicking during a transfer does nothing. Progress-event devices are tracked through
        /// HttpFtpImageUploadProgress, others through Completed. ShowDialog blocks until the user
        /// closes the dialog, and exceptions are only logged.
        /// </summary>
        private void buttonTransferNow_Click(object sender, EventArgs e)
        {
            try
            {
                if (null != transferFtpImagesWorker && !transferFtpImagesWorker.IsWorking)
                {
                    transferFtpImagesWorker = null;
                }

                if (transferFtpImagesWorker == null)
                {
                    _ftpImageTransferCount = -1;
                    // The pane is disabled for the transfer and enabled again by
                    // OnFtpImageTransferCompleted or the timer tick.
                    panelFTPImage.Enabled = false;

                    transferFtpImagesWorker = mManager.GetTransmitFtpTransferNowWorker();
                    transferFtpImagesWorker.Failed += new TaskMessageHandler(transferFtpImagesWorker_Failed);
                    
                    if (mManager.DeviceDetails.Supports(ApplicationFeature.TransferNowDirectToPrimaryNetworkSettings))
                    {
                        mManager.HttpFtpImageUploadProgress += new HttpFtpImageUploadProgressHandler(mManager_HttpFtpImageUploadProgress);
                    }
                    else
                    {
                        transferFtpImagesWorker.Completed += new EventHandler(transferFtpImagesWorker_Completed);
                    }

                    // The dialog is built before StartWorker so that progress and completion
                    // callbacks always find it.
                    this.progressDialog = new ProgressDialog();
                    this.progressDialog.Text = UIResources.GetString("cptFTPImageTransfer");
                    this.progressDialog.ResetControls();
                    this.progressDialog.SetButtonState(false, UIResources.GetString("ProgressDialogCancelButtonCloseText"));

                    transferFtpImagesWorker.StartWorker();

                    // The flag is set before the modal dialog opens so that Transfer Now is
                    // already disabled while the dialog runs.
                    imageDownloadActive = true;
                    SetTransferNowEnable();
                    this.Cursor = Cursors.AppStarting;
                    this.progressDialog.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                Debug.print(this, 3, ex);
            }
        }

        /// <summary>
        /// Stops the timer first so it fires once, then restores the same state as a completed
        /// transfer without touching the progress dialog.
        /// </summary>
        private void transferNowTimer_Tick(object sender, EventArgs e)
        {
            transferNowTimer.Stop();
            imageDownloadActive = false;
            panelFTPImage.Enabled = true;
            SetTransferNowEnable();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// On first display, scrolls so that the bottom of the pane shows; wasShown stops this from
        /// happening on later visibility changes.
        /// </summary>
        void FTPImageSettings_VisibleChanged(object sender, System.EventArgs e)
        {
            if (!wasShown && this.Visible)
            {
                //Gets the lowest place on the pane and displays that. This handles the 
                //bottom-up scrolling UI from the old pane.
                this.AutoScrollPosition = new Point(0, this.Height);
                wasShown = true;
            }
        }

        #endregion

        #region Changing from user interface

        /// <summary>
        /// If the lookup or cast of the selected item throws, the parameter falls back to its
        /// DefaultValue instead of surfacing the exception.
        /// </summary>
        private void comboBoxWhatImagesToTransfer_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                whatImagesToBufferParameter.Value = (int)whatImagesToBufferParameter.ItemLocalizedToVal[comboBoxWhatImagesToTransfer.SelectedItem];
            }
            catch
            {
                whatImagesToBufferParameter.Value = whatImagesToBufferParameter.DefaultValue;
            }
        }

        /// <summary>
        /// Requests a switch to the scripting pane, naming the tab to open there.
        /// </summary>
        private void linkLabelScriptGeneratedName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnPaneChanged(new PaneBaseEventArgs(PaneManager.ScriptingPane, "tabPageFTPStorage"));
        }

        #endregion

        /// <summary>
        /// Raises the local PaneChanged subscribers first, then always notifies PaneManager,
        /// whether or not anyone subscribed locally.
        /// </summary>
        protected void OnPaneChanged(PaneBaseEventArgs e)
        {
            if (PaneChanged != null)
            {
                PaneChanged(this, e);
            }
            PaneManager.OnPaneChanged(this, e);
        }

        #region Component Designer generated code

        /// <summary>
        /// Disposing components also disposes the timer and error provider, which were created with
        /// it as their container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The captions here are overwritten by SetLanguage, and Init replaces the
        /// spinner ranges and values, such as the 65535 maximum and 22222 value, with the
        /// parameters' own.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelFTPImage = new System.Windows.Forms.Panel();
            this.groupBoxFTPImage = new System.Windows.Forms.GroupBox();
            this.comboBoxWhatImagesToTransfer = new System.Windows.Forms.ComboBox();
            this.labelWhatImagesToTransfer = new System.Windows.Forms.Label();
            this.buttonTransferNow = new System.Windows.Forms.Button();
            this.comboBoxTransferMode = new System.Windows.Forms.ComboBox();
            this.labelTransferMode = new System.Windows.Forms.Label();
            this.groupBoxFileName = new System.Windows.Forms.GroupBox();
            this.linkLabelScriptGeneratedName = new System.Windows.Forms.LinkLabel();
            this.radioButtonScriptGeneratedFileName = new System.Windows.Forms.RadioButton();
            this.textBoxPath = new System.Windows.Forms.TextBox();
            this.labelPath = new System.Windows.Forms.Label();
            this.numericUpDownMaxAppendValue = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.labelMaxAppendValue = new System.Windows.Forms.Label();
            this.labelExtension = new System.Windows.Forms.Label();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.labelFileName = new System.Windows.Forms.Label();
            this.radioButtonServerGeneratedFileName = new System.Windows.Forms.RadioButton();
            this.radioButtonCustomFileName = new System.Windows.Forms.RadioButton();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.textBoxUsername = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelUsername = new System.Windows.Forms.Label();
            this.numericUpDownPort = new Cognex.GalnoRia.DataMan.UIBase.Controls.CustomNumericUpDown();
            this.labelColon = new System.Windows.Forms.Label();
            this.textBoxServerName = new System.Windows.Forms.TextBox();
            this.labelServerAddress = new System.Windows.Forms.Label();
            this.transferNowTimer = new System.Windows.Forms.Timer(this.components);
            this.errorProviderDomainName = new System.Windows.Forms.ErrorProvider(this.components);
            this.panelFTPImage.SuspendLayout();
            this.groupBoxFTPImage.SuspendLayout();
            this.groupBoxFileName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxAppendValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderDomainName)).BeginInit();
            this.SuspendLayout();
            // 
            // panelFTPImage
            // 
            this.panelFTPImage.Controls.Add(this.groupBoxFTPImage);
            this.panelFTPImage.Location = new System.Drawing.Point(0, 0);
            this.panelFTPImage.Name = "panelFTPImage";
            this.panelFTPImage.Size = new System.Drawing.Size(457, 355);
            this.panelFTPImage.TabIndex = 12;
            // 
            // groupBoxFTPImage
            // 
            this.groupBoxFTPImage.Controls.Add(this.comboBoxWhatImagesToTransfer);
            this.groupBoxFTPImage.Controls.Add(this.labelWhatImagesToTransfer);
            this.groupBoxFTPImage.Controls.Add(this.buttonTransferNow);
            this.groupBoxFTPImage.Controls.Add(this.comboBoxTransferMode);
            this.groupBoxFTPImage.Controls.Add(this.labelTransferMode);
            this.groupBoxFTPImage.Controls.Add(this.groupBoxFileName);
            this.groupBoxFTPImage.Controls.Add(this.textBoxPassword);
            this.groupBoxFTPImage.Controls.Add(this.textBoxUsername);
            this.groupBoxFTPImage.Controls.Add(this.labelPassword);
            this.groupBoxFTPImage.Controls.Add(this.labelUsername);
            this.groupBoxFTPImage.Controls.Add(this.numericUpDownPort);
            this.groupBoxFTPImage.Controls.Add(this.labelColon);
            this.groupBoxFTPImage.Controls.Add(this.textBoxServerName);
            this.groupBoxFTPImage.Controls.Add(this.labelServerAddress);
            this.groupBoxFTPImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxFTPImage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxFTPImage.Location = new System.Drawing.Point(0, 0);
            this.groupBoxFTPImage.Name = "groupBoxFTPImage";
            this.groupBoxFTPImage.Size = new System.Drawing.Size(457, 355);
            this.groupBoxFTPImage.TabIndex = 0;
            this.groupBoxFTPImage.TabStop = false;
            // 
            // comboBoxWhatImagesToTransfer
            // 
            this.comboBoxWhatImagesToTransfer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWhatImagesToTransfer.FormattingEnabled = true;
            this.comboBoxWhatImagesToTransfer.Items.AddRange(new object[] {
            "All",
            "No read",
            "Read"});
            this.comboBoxWhatImagesToTransfer.Location = new System.Drawing.Point(179, 315);
            this.comboBoxWhatImagesToTransfer.Name = "comboBoxWhatImagesToTransfer";
            this.comboBoxWhatImagesToTransfer.Size = new System.Drawing.Size(146, 21);
            this.comboBoxWhatImagesToTransfer.TabIndex = 13;
            this.comboBoxWhatImagesToTransfer.SelectedIndexChanged += new System.EventHandler(this.comboBoxWhatImagesToTransfer_SelectedIndexChanged);
            // 
            // labelWhatImagesToTransfer
            // 
            this.labelWhatImagesToTransfer.AutoSize = true;
            this.labelWhatImagesToTransfer.Location = new System.Drawing.Point(6, 318);
            this.labelWhatImagesToTransfer.Name = "labelWhatImagesToTransfer";
            this.labelWhatImagesToTransfer.Size = new System.Drawing.Size(119, 13);
            this.labelWhatImagesToTransfer.TabIndex = 12;
            this.labelWhatImagesToTransfer.Text = "What images to transfer";
            // 
            // buttonTransferNow
            // 
            this.buttonTransferNow.Location = new System.Drawing.Point(331, 276);
            this.buttonTransferNow.Name = "buttonTransferNow";
            this.buttonTransferNow.Size = new System.Drawing.Size(120, 23);
            this.buttonTransferNow.TabIndex = 11;
            this.buttonTransferNow.Text = "transfer now";
            this.buttonTransferNow.Click += new System.EventHandler(this.buttonTransferNow_Click);
            // 
            // comboBoxTransferMode
            // 
            this.comboBoxTransferMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTransferMode.FormattingEnabled = true;
            this.comboBoxTransferMode.Items.AddRange(new object[] {
            "All",
            "No read",
            "Read"});
            this.comboBoxTransferMode.Location = new System.Drawing.Point(179, 276);
            this.comboBoxTransferMode.Name = "comboBoxTransferMode";
            this.comboBoxTransferMode.Size = new System.Drawing.Size(146, 21);
            this.comboBoxTransferMode.TabIndex = 10;
            this.comboBoxTransferMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxTransferMode_SelectedIndexChanged);
            // 
            // labelTransferMode
            // 
            this.labelTransferMode.AutoSize = true;
            this.labelTransferMode.Location = new System.Drawing.Point(30, 279);
            this.labelTransferMode.Name = "labelTransferMode";
            this.labelTransferMode.Size = new System.Drawing.Size(71, 13);
            this.labelTransferMode.TabIndex = 9;
            this.labelTransferMode.Text = "transfer mode";
            // 
            // groupBoxFileName
            // 
            this.groupBoxFileName.Controls.Add(this.linkLabelScriptGeneratedName);
            this.groupBoxFileName.Controls.Add(this.radioButtonScriptGeneratedFileName);
            this.groupBoxFileName.Controls.Add(this.textBoxPath);
            this.groupBoxFileName.Controls.Add(this.labelPath);
            this.groupBoxFileName.Controls.Add(this.numericUpDownMaxAppendValue);
            this.groupBoxFileName.Controls.Add(this.labelMaxAppendValue);
            this.groupBoxFileName.Controls.Add(this.labelExtension);
            this.groupBoxFileName.Controls.Add(this.textBoxFileName);
            this.groupBoxFileName.Controls.Add(this.labelFileName);
            this.groupBoxFileName.Controls.Add(this.radioButtonServerGeneratedFileName);
            this.groupBoxFileName.Controls.Add(this.radioButtonCustomFileName);
            this.groupBoxFileName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxFileName.Location = new System.Drawing.Point(22, 94);
            this.groupBoxFileName.Name = "groupBoxFileName";
            this.groupBoxFileName.Size = new System.Drawing.Size(417, 178);
            this.groupBoxFileName.TabIndex = 8;
            this.groupBoxFileName.TabStop = false;
            this.groupBoxFileName.Text = "File Name";
            // 
            // linkLabelScriptGeneratedName
            // 
            this.linkLabelScriptGeneratedName.AutoSize = true;
            this.linkLabelScriptGeneratedName.Location = new System.Drawing.Point(32, 99);
            this.linkLabelScriptGeneratedName.Name = "linkLabelScriptGeneratedName";
            this.linkLabelScriptGeneratedName.Size = new System.Drawing.Size(112, 13);
            this.linkLabelScriptGeneratedName.TabIndex = 10;
            this.linkLabelScriptGeneratedName.TabStop = true;
            this.linkLabelScriptGeneratedName.Text = "script generated name";
            this.linkLabelScriptGeneratedName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelScriptGeneratedName_LinkClicked);
            // 
            // radioButtonScriptGeneratedFileName
            // 
            this.radioButtonScriptGeneratedFileName.AutoSize = true;
            this.radioButtonScriptGeneratedFileName.Location = new System.Drawing.Point(15, 99);
            this.radioButtonScriptGeneratedFileName.Name = "radioButtonScriptGeneratedFileName";
            this.radioButtonScriptGeneratedFileName.Size = new System.Drawing.Size(14, 13);
            this.radioButtonScriptGeneratedFileName.TabIndex = 9;
            this.radioButtonScriptGeneratedFileName.TabStop = true;
            this.radioButtonScriptGeneratedFileName.UseVisualStyleBackColor = true;
            this.radioButtonScriptGeneratedFileName.CheckedChanged += new System.EventHandler(this.radioButtonScriptGeneratedFileName_CheckedChanged);
            // 
            // textBoxPath
            // 
            this.textBoxPath.Location = new System.Drawing.Point(141, 149);
            this.textBoxPath.Name = "textBoxPath";
            this.textBoxPath.Size = new System.Drawing.Size(175, 20);
            this.textBoxPath.TabIndex = 8;
            this.textBoxPath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPath_KeyDown);
            this.textBoxPath.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxPath_KeyPress);
            this.textBoxPath.Leave += new System.EventHandler(this.textBoxPath_Leave);
            // 
            // labelPath
            // 
            this.labelPath.AutoSize = true;
            this.labelPath.Location = new System.Drawing.Point(39, 152);
            this.labelPath.Name = "labelPath";
            this.labelPath.Size = new System.Drawing.Size(32, 13);
            this.labelPath.TabIndex = 7;
            this.labelPath.Text = "Path:";
            // 
            // numericUpDownMaxAppendValue
            // 
            this.numericUpDownMaxAppendValue.Location = new System.Drawing.Point(190, 72);
            this.numericUpDownMaxAppendValue.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownMaxAppendValue.Name = "numericUpDownMaxAppendValue";
            this.numericUpDownMaxAppendValue.Size = new System.Drawing.Size(56, 20);
            this.numericUpDownMaxAppendValue.TabIndex = 5;
            this.numericUpDownMaxAppendValue.Value = new decimal(new int[] {
            22222,
            0,
            0,
            0});
            this.numericUpDownMaxAppendValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownMaxAppendValue_KeyDown);
            this.numericUpDownMaxAppendValue.Leave += new System.EventHandler(this.numericUpDownMaxAppendValue_Leave);
            this.numericUpDownMaxAppendValue.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownMaxAppendValue_MouseUp);
            // 
            // labelMaxAppendValue
            // 
            this.labelMaxAppendValue.AutoSize = true;
            this.labelMaxAppendValue.Location = new System.Drawing.Point(39, 75);
            this.labelMaxAppendValue.Name = "labelMaxAppendValue";
            this.labelMaxAppendValue.Size = new System.Drawing.Size(100, 13);
            this.labelMaxAppendValue.TabIndex = 4;
            this.labelMaxAppendValue.Text = "Max Append Value:";
            // 
            // labelExtension
            // 
            this.labelExtension.AutoSize = true;
            this.labelExtension.Location = new System.Drawing.Point(320, 49);
            this.labelExtension.Name = "labelExtension";
            this.labelExtension.Size = new System.Drawing.Size(60, 13);
            this.labelExtension.TabIndex = 3;
            this.labelExtension.Text = "00001.bmp";
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.Location = new System.Drawing.Point(141, 46);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Size = new System.Drawing.Size(175, 20);
            this.textBoxFileName.TabIndex = 2;
            this.textBoxFileName.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxFileName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxFileName_KeyDown);
            this.textBoxFileName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxFileName_KeyPress);
            this.textBoxFileName.Leave += new System.EventHandler(this.textBoxFileName_Leave);
            // 
            // labelFileName
            // 
            this.labelFileName.AutoSize = true;
            this.labelFileName.Location = new System.Drawing.Point(39, 49);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(57, 13);
            this.labelFileName.TabIndex = 1;
            this.labelFileName.Text = "File Name:";
            // 
            // radioButtonServerGeneratedFileName
            // 
            this.radioButtonServerGeneratedFileName.AutoSize = true;
            this.radioButtonServerGeneratedFileName.Location = new System.Drawing.Point(15, 126);
            this.radioButtonServerGeneratedFileName.Name = "radioButtonServerGeneratedFileName";
            this.radioButtonServerGeneratedFileName.Size = new System.Drawing.Size(159, 17);
            this.radioButtonServerGeneratedFileName.TabIndex = 6;
            this.radioButtonServerGeneratedFileName.TabStop = true;
            this.radioButtonServerGeneratedFileName.Text = "Server Generated File Name";
            this.radioButtonServerGeneratedFileName.UseVisualStyleBackColor = true;
            this.radioButtonServerGeneratedFileName.CheckedChanged += new System.EventHandler(this.radioButtonServerGeneratedFileName_CheckedChanged);
            // 
            // radioButtonCustomFileName
            // 
            this.radioButtonCustomFileName.AutoSize = true;
            this.radioButtonCustomFileName.Location = new System.Drawing.Point(15, 23);
            this.radioButtonCustomFileName.Name = "radioButtonCustomFileName";
            this.radioButtonCustomFileName.Size = new System.Drawing.Size(110, 17);
            this.radioButtonCustomFileName.TabIndex = 0;
            this.radioButtonCustomFileName.TabStop = true;
            this.radioButtonCustomFileName.Text = "Custom File Name";
            this.radioButtonCustomFileName.UseVisualStyleBackColor = true;
            this.radioButtonCustomFileName.CheckedChanged += new System.EventHandler(this.radioButtonCustomFileName_CheckedChanged);
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(163, 65);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new System.Drawing.Size(175, 20);
            this.textBoxPassword.TabIndex = 7;
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.textBoxPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPassword_KeyDown);
            this.textBoxPassword.Leave += new System.EventHandler(this.textBoxPassword_Leave);
            // 
            // textBoxUsername
            // 
            this.textBoxUsername.Enabled = false;
            this.textBoxUsername.Location = new System.Drawing.Point(163, 39);
            this.textBoxUsername.Name = "textBoxUsername";
            this.textBoxUsername.Size = new System.Drawing.Size(175, 20);
            this.textBoxUsername.TabIndex = 5;
            this.textBoxUsername.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxUsername_KeyDown);
            this.textBoxUsername.Leave += new System.EventHandler(this.textBoxUsername_Leave);
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(30, 68);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(56, 13);
            this.labelPassword.TabIndex = 6;
            this.labelPassword.Text = "Password:";
            // 
            // labelUsername
            // 
            this.labelUsername.AutoSize = true;
            this.labelUsername.Location = new System.Drawing.Point(30, 42);
            this.labelUsername.Name = "labelUsername";
            this.labelUsername.Size = new System.Drawing.Size(58, 13);
            this.labelUsername.TabIndex = 4;
            this.labelUsername.Text = "Username:";
            // 
            // numericUpDownPort
            // 
            this.numericUpDownPort.Location = new System.Drawing.Point(277, 13);
            this.numericUpDownPort.Name = "numericUpDownPort";
            this.numericUpDownPort.Size = new System.Drawing.Size(61, 20);
            this.numericUpDownPort.TabIndex = 3;
            this.numericUpDownPort.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownPort_KeyDown);
            this.numericUpDownPort.Leave += new System.EventHandler(this.numericUpDownPort_Leave);
            this.numericUpDownPort.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownPort_MouseUp);
            // 
            // labelColon
            // 
            this.labelColon.AutoSize = true;
            this.labelColon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelColon.Location = new System.Drawing.Point(261, 16);
            this.labelColon.Name = "labelColon";
            this.labelColon.Size = new System.Drawing.Size(11, 13);
            this.labelColon.TabIndex = 2;
            this.labelColon.Text = ":";
            // 
            // textBoxServerName
            // 
            this.textBoxServerName.Location = new System.Drawing.Point(163, 13);
            this.textBoxServerName.Name = "textBoxServerName";
            this.textBoxServerName.Size = new System.Drawing.Size(92, 20);
            this.textBoxServerName.TabIndex = 1;
            this.textBoxServerName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxServerName_KeyDown);
            this.textBoxServerName.Leave += new System.EventHandler(this.textBoxServerName_Leave);
            // 
            // labelServerAddress
            // 
            this.labelServerAddress.AutoSize = true;
            this.labelServerAddress.Location = new System.Drawing.Point(30, 16);
            this.labelServerAddress.Name = "labelServerAddress";
            this.labelServerAddress.Size = new System.Drawing.Size(82, 13);
            this.labelServerAddress.TabIndex = 0;
            this.labelServerAddress.Text = "Server Address:";
            // 
            // transferNowTimer
            // 
            this.transferNowTimer.Interval = 30000;
            this.transferNowTimer.Tick += new System.EventHandler(this.transferNowTimer_Tick);
            // 
            // errorProviderDomainName
            // 
            this.errorProviderDomainName.ContainerControl = this;
            // 
            // FTPImageSettings
            // 
            this.Controls.Add(this.panelFTPImage);
            this.Name = "FTPImageSettings";
            this.Size = new System.Drawing.Size(460, 355);
            this.VisibleChanged += new System.EventHandler(this.FTPImageSettings_VisibleChanged);
            this.panelFTPImage.ResumeLayout(false);
            this.groupBoxFTPImage.ResumeLayout(false);
            this.groupBoxFTPImage.PerformLayout();
            this.groupBoxFileName.ResumeLayout(false);
            this.groupBoxFileName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxAppendValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderDomainName)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
