/*
 * Binds the FTP result-transfer parameters of the device setup to the controls of a settings pane.
 * Init looks up each parameter by its path in the manager's main setup, hides the controls whose
 * parameter is missing, loads the rest and subscribes to their ValueChanged events. Edits go back
 * to the parameters from the control handlers: on Return, on leaving a control, on a spinner click
 * or on a checkbox change. The parameter handlers copy changes made elsewhere back into the
 * controls. paramToSubscribe_ValueChanged re-applies each parameter's Show and State expressions,
 * and UnInit removes the subscriptions Init added and clears the table view nodes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UIBase;
using Cognex.GalnoRia.DataMan.UIBase.Controls;
using Cognex.GalnoRia.DataMan.UI.Resources;
using Cognex.GalnoRia.DataMan.Utils;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
    /// <summary>
    /// This pane is used to allow the user to edit FTP Result tranfer settings
    /// </summary>
    public partial class NetworkSettingsFTPResult : PaneTabPageBase
    {
        /// <summary>
        /// Builds the designer controls, then creates labelPort, which is not built in the designer
        /// code; it labels the port's table view node and gets its text in SetLanguage.
        /// </summary>
        public NetworkSettingsFTPResult()
        {
            this.InitializeComponent();

            this.labelPort = new System.Windows.Forms.Label();
        }

        /// <summary>
        /// Replaces the designer's fixed English captions with strings from the UI resources, so it
        /// must run after InitializeComponent and after the constructor has created labelPort.
        /// </summary>
        public override void SetLanguage()
        {
            this.Text = UIResources.GetString("NetworkSettingsTabFTPResult");

            this.checkBoxFTPResult.Text = UIResources.GetString("cbFTPResult");
            this.labelServerAddress.Text = UIResources.GetString("lblServerAddress");
            this.labelPort.Text = UIResources.GetString("lblPort");
            this.labelUsername.Text = UIResources.GetString("lblPasswordDialogUsername");
            this.labelPassword.Text = UIResources.GetString("lblPasswordDialogPassword");
            this.labelFileName.Text = UIResources.GetString("lblFileName");
            this.checkBoxAppend.Text = UIResources.GetString("cbAppend");
        }

        /// <summary>
        /// Returns the list that Init fills, in the order enabled, server name, port, user name,
        /// password, file name, append, holding only the parameters that were found; it is empty
        /// until Init runs or when Init returns early.
        /// </summary>
        public ArrayList GetParameters()
        {
            return this.mContentParameters;
        }

        /// <summary>
        /// Binds the pane to the manager's setup; call UnInit before calling it again, since every
        /// call adds new ValueChanged subscriptions.
        /// </summary>
        public void Init(SetupTree setupTree, ManagerBase manager)
        {
            // Both the parameter list and the table view nodes are reset before anything else, so
            // a repeated Init starts from a single header node and no stale parameters.
            this.mContentParameters.Clear();
            ClearTableViewNodes();
            AddTableViewNode(new TableViewHeaderNode(this, 2));

            // The manager is stored before the setupTree check, so paramToSubscribe_ValueChanged
            // can use it even when Init later returns early.
            this.mManager = manager;

            if (setupTree == null)
            {
                throw new ArgumentNullException("setupTree");
            }
            this.mSetup = setupTree;

            // The pane binds nothing unless the device reports the OdbcServer communication layer
            // as configurable and is the active imager; on an early return all parameter fields
            // stay null and the designer controls keep their default state.
            if (!mManager.DeviceDetails.IsCommLayerConfigurable(CommunicationLayerType.OdbcServer))
            {
                return;
            }
            if (!(mManager.DeviceDetails.IsActiveImager))
            {
                return;
            }

            // Every lookup goes to the manager's main setup cast to ParameterTree; the passed
            // setupTree is only kept in mSetup. The 'as' cast yields null both when the path is
            // absent and when the object has another type.
            FTPResultEnabledParameter = ((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObject(FTPResultEnabledPathId) as BooleanParameter;
            if (FTPResultEnabledParameter == null)
            {
                // Without the enable flag, the whole group and the server, user and password rows
                // are hidden; the file name and append rows are handled by their own lookups
                // below.
                this.checkBoxFTPResult.Visible = false;
                this.groupBoxFTPResult.Visible = false;
                this.labelServerAddress.Visible = false;
                this.textBoxServerName.Visible = false;
                this.numericUpDownPort.Visible = false;
                this.labelUsername.Visible = false;
                this.textBoxUsername.Visible = false;
                this.labelPassword.Visible = false;
                this.textBoxPassword.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(FTPResultEnabledParameter);
                AddTableViewNode(new TableViewBooleanNode(this.checkBoxFTPResult, FTPResultEnabledParameter));

                this.checkBoxFTPResult.Visible = true;
                this.groupBoxFTPResult.Visible = true;
                this.checkBoxFTPResult.Checked = FTPResultEnabledParameter.Value;
                // An error icon appears only when the server text is not a valid domain name or IP
                // address while FTP result transfer is enabled; a disabled transfer always clears
                // it. The server box is still unfilled at this point, so the check is repeated
                // once the server name is loaded.
                this.errorProviderDomainName.SetError(this.textBoxServerName, (GenericUtils.ValidDomainNameOrIPAddress(textBoxServerName.Text) || !FTPResultEnabledParameter.Value) ? string.Empty : UIResources.GetString("errorInvalidDomainNameIPAddress"));

                FTPResultEnabledParameter.ValueChanged += new ParameterValueChangedHandler(FTPResultEnabledParameter_ValueChanged);
            }

            // The server row shares one line with the port box, so a missing server name also
            // hides the port box.
            serverNameParameter = ((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObject(serverNamePathId) as TextParameter;
            if (serverNameParameter == null)
            {
                this.labelServerAddress.Visible = false;
                this.textBoxServerName.Visible = false;
                this.numericUpDownPort.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(serverNameParameter);
                // The node pairs the server address label with the name parameter, so the table
                // view applies domain-name-or-IP rules to it.
                AddTableViewNode(new TableViewDomainNameOrIpAddressNode(this.labelServerAddress, serverNameParameter));


                this.labelServerAddress.Visible = true;
                this.textBoxServerName.Visible = true;
                textBoxServerName.Text = serverNameParameter.ValueString;
                // The null check on the enable flag is needed here because that lookup may have
                // failed; if the flag is missing, an invalid name still shows the error.
                this.errorProviderDomainName.SetError(this.textBoxServerName, (GenericUtils.ValidDomainNameOrIPAddress(textBoxServerName.Text) || (FTPResultEnabledParameter != null && !FTPResultEnabledParameter.Value))? string.Empty : UIResources.GetString("errorInvalidDomainNameIPAddress"));
                // A parameter length of zero or less leaves the box's default MaxLength, so there
                // is no length limit from the parameter in that case.
                if (serverNameParameter.Length > 0)
                {
                    this.textBoxServerName.MaxLength = serverNameParameter.Length;
                }
                serverNameParameter.ValueChanged += new ParameterValueChangedHandler(serverNameParameter_ValueChanged);
            }

            // A missing port also hides the server label and box, since the address and port are
            // edited as one row.
            serverPortParameter = ((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObject(serverPortPathId) as IntegerParameter;
            if (serverPortParameter == null)
            {
                this.labelServerAddress.Visible = false;
                this.textBoxServerName.Visible = false;
                this.numericUpDownPort.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(serverPortParameter);
                AddTableViewNode(new TableViewIntegerNode(this.labelPort, serverPortParameter));

                this.labelServerAddress.Visible = true;
                this.numericUpDownPort.Visible = true;
                // The range and step come from the parameter before the value is set, so the value
                // is checked against the parameter's own range; a value outside Minimum..Maximum
                // would make the NumericUpDown throw.
                this.numericUpDownPort.Maximum = serverPortParameter.Max;
                this.numericUpDownPort.Minimum = serverPortParameter.Min;
                this.numericUpDownPort.Increment = serverPortParameter.Step;
                this.numericUpDownPort.Value = (decimal)serverPortParameter.Value;

                serverPortParameter.ValueChanged += new ParameterValueChangedHandler(serverPortParameter_ValueChanged);
            }

            usernameParameter = ((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObject(usernamePathId) as TextParameter;
            if (usernameParameter == null)
            {
                this.labelUsername.Visible = false;
                this.textBoxUsername.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(usernameParameter);
                AddTableViewNode(new TableViewTextNode(this.labelUsername, usernameParameter));

                this.labelUsername.Visible = true;
                this.textBoxUsername.Visible = true;
                textBoxUsername.Text = usernameParameter.ValueString;
                if (usernameParameter.Length > 0)
                {
                    this.textBoxUsername.MaxLength = usernameParameter.Length;
                }
                this.usernameParameter.ValueChanged += new ParameterValueChangedHandler(usernameParameter_ValueChanged);
            }

            passwordParameter = ((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObject(passwordPathId) as TextParameter;
            if (passwordParameter == null)
            {
                this.labelPassword.Visible = false;
                this.textBoxPassword.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(passwordParameter);
                // The password uses a password node, unlike the plain text nodes used for user
                // name and file name, and its box hides typed characters.
                AddTableViewNode(new TableViewPasswordTextNode(this.labelPassword, passwordParameter));

                this.labelPassword.Visible = true;
                this.textBoxPassword.Visible = true;
                textBoxPassword.Text = passwordParameter.ValueString;
                if (passwordParameter.Length > 0)
                {
                    this.textBoxPassword.MaxLength = passwordParameter.Length;
                }
                this.passwordParameter.ValueChanged += new ParameterValueChangedHandler(passwordParameter_ValueChanged);
            }

            filenameParameter = ((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObject(filenamePathId) as TextParameter;
            if (filenameParameter == null)
            {
                this.labelFileName.Visible = false;
                this.textBoxFileName.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(filenameParameter);
                AddTableViewNode(new TableViewTextNode(this.labelFileName, filenameParameter));

                this.labelFileName.Visible = true;
                this.textBoxFileName.Visible = true;
                textBoxFileName.Text = filenameParameter.ValueString;
                if (filenameParameter.Length > 0)
                {
                    this.textBoxFileName.MaxLength = filenameParameter.Length;
                }
                this.filenameParameter.ValueChanged += new ParameterValueChangedHandler(filenameParameter_ValueChanged);
            }

            appendParameter = ((ParameterTree)mManager.SetupContainer.MainSetup).ContentDataObject(appendPathId) as BooleanParameter;
            if (appendParameter == null)
            {
                this.checkBoxAppend.Visible = false;
            }
            else
            {
                this.mContentParameters.Add(appendParameter);
                AddTableViewNode(new TableViewBooleanNode(this.checkBoxAppend, appendParameter));

                this.checkBoxAppend.Visible = true;
                this.checkBoxAppend.Checked = appendParameter.Value;

                this.appendParameter.ValueChanged += new ParameterValueChangedHandler(appendParameter_ValueChanged);
            }

            // Called last, after every parameter field is set, so the visibility callback sees all
            // parameters that were found.
            SubscribeDependentParams();
        }

        /// <summary>
        /// Each unsubscribe is guarded because Init may have returned before some or all parameters
        /// were looked up. It always returns true.
        /// </summary>
        public bool UnInit(SetupTree setupTree, ManagerBase manager)
        {
            if (FTPResultEnabledParameter != null)
            {
                FTPResultEnabledParameter.ValueChanged -= new ParameterValueChangedHandler(FTPResultEnabledParameter_ValueChanged);
            }
            if (serverNameParameter != null)
            {
                serverNameParameter.ValueChanged -= new ParameterValueChangedHandler(serverNameParameter_ValueChanged);
            }
            if (serverPortParameter != null)
            {
                serverPortParameter.ValueChanged -= new ParameterValueChangedHandler(serverPortParameter_ValueChanged);
            }
            if (usernameParameter != null)
            {
                usernameParameter.ValueChanged -= new ParameterValueChangedHandler(usernameParameter_ValueChanged);
            }
            if (passwordParameter != null)
            {
                passwordParameter.ValueChanged -= new ParameterValueChangedHandler(passwordParameter_ValueChanged);
            }
            if (filenameParameter != null)
            {
                filenameParameter.ValueChanged -= new ParameterValueChangedHandler(filenameParameter_ValueChanged);
            }
            if (appendParameter != null)
            {
                appendParameter.ValueChanged -= new ParameterValueChangedHandler(appendParameter_ValueChanged);
            }
            // Dependent-parameter subscriptions are removed before the nodes are cleared and the
            // base state is released, reversing the order Init used.
            UnSubscribeDependentParams();
            ClearTableViewNodes();

            UnInitPaneTabPageBase();
            return true;
        }

        [Browsable(false), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."), ReadOnly(true)]
        public override void Cut()
        {
            // Does nothing while the pane is hidden; otherwise only a focused control with a
            // non-empty selection is cut, so at most one control acts.
            if (!this.Visible) return;

            if ((this.textBoxServerName.SelectionLength > 0) && (this.textBoxServerName.Focused)) this.textBoxServerName.Cut();
            if ((this.textBoxUsername.SelectionLength > 0) && (this.textBoxUsername.Focused)) this.textBoxUsername.Cut();
            if ((this.textBoxPassword.SelectionLength > 0) && (this.textBoxPassword.Focused)) this.textBoxPassword.Cut();
            if ((this.textBoxFileName.SelectionLength > 0) && (this.textBoxFileName.Focused)) this.textBoxFileName.Cut();
            if ((this.numericUpDownPort.SelectionLength > 0) && (this.numericUpDownPort.Focused)) this.numericUpDownPort.Cut();

        }

        [Browsable(false), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."), ReadOnly(true)]
        public override void Copy()
        {
            // Same rule as Cut: hidden pane does nothing, and only the focused control with
            // selected text copies.
            if (!this.Visible) return;

            if ((this.textBoxServerName.SelectionLength > 0) && (this.textBoxServerName.Focused)) this.textBoxServerName.Copy();
            if ((this.textBoxUsername.SelectionLength > 0) && (this.textBoxUsername.Focused)) this.textBoxUsername.Copy();
            if ((this.textBoxPassword.SelectionLength > 0) && (this.textBoxPassword.Focused)) this.textBoxPassword.Copy();
            if ((this.textBoxFileName.SelectionLength > 0) && (this.textBoxFileName.Focused)) this.textBoxFileName.Copy();
            if ((this.numericUpDownPort.SelectionLength > 0) && (this.numericUpDownPort.Focused)) this.numericUpDownPort.Copy();
        }

        [Browsable(false), Description("This object provides all the actual background funtionality of the Setup Tool.\nIt is analgous to the Model from the MVC pattern."), ReadOnly(true)]
        public override void Paste()
        {
            if (!this.Visible) return;

            // Pasting needs text on the clipboard; it goes to whichever of the five controls has
            // focus, even with no selection.
            if (System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(System.Windows.Forms.DataFormats.Text) == true)
            {
                if (this.textBoxServerName.Focused) this.textBoxServerName.Paste();
                if (this.textBoxUsername.Focused) this.textBoxUsername.Paste();
                if (this.textBoxPassword.Focused) this.textBoxPassword.Paste();
                if (this.textBoxFileName.Focused) this.textBoxFileName.Paste();
                if (this.numericUpDownPort.Focused) this.numericUpDownPort.Paste();
            }
        }

        /// <summary>
        /// Runs when a dependent parameter changes and recomputes visibility from each parameter's
        /// Show expression and enabled state from its State expression; without a manager there is
        /// nothing to evaluate.
        /// </summary>
        protected override void paramToSubscribe_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            if (this.mManager == null)
            {
                return;
            }

            if (FTPResultEnabledParameter != null)
            {
                // The group and its title checkbox are shown and enabled together, so hiding the
                // enable flag hides every control inside the group.
                this.checkBoxFTPResult.Visible = this.groupBoxFTPResult.Visible = mManager.EvaluateExpression(FTPResultEnabledParameter.Show, FTPResultEnabledParameter);
                this.checkBoxFTPResult.Enabled = this.groupBoxFTPResult.Enabled = mManager.EvaluateExpression(FTPResultEnabledParameter.State, FTPResultEnabledParameter);
            }

            // The server row is visible or enabled only when both the name and the port allow it.
            // For example, name Show true and port Show false hides the label, name box and port
            // box; if the name parameter is missing the row stays hidden even when the port
            // exists.
            bool labelServerAddressVisible = false;
            bool labelServerAddressEnabled = false;
            if (serverNameParameter != null)
            {
                labelServerAddressVisible = mManager.EvaluateExpression(serverNameParameter.Show, serverNameParameter);
                labelServerAddressEnabled = mManager.EvaluateExpression(serverNameParameter.State, serverNameParameter);
            }
            if (serverPortParameter != null)
            {
                labelServerAddressVisible = labelServerAddressVisible && mManager.EvaluateExpression(serverPortParameter.Show, serverPortParameter);
                labelServerAddressEnabled = labelServerAddressEnabled && mManager.EvaluateExpression(serverPortParameter.State, serverPortParameter);
            }
            this.labelServerAddress.Visible = labelServerAddressVisible;
            this.labelServerAddress.Enabled = labelServerAddressEnabled;
            this.textBoxServerName.Visible = labelServerAddressVisible;
            this.textBoxServerName.Enabled = labelServerAddressEnabled;
            this.numericUpDownPort.Visible = labelServerAddressVisible;
            this.numericUpDownPort.Enabled = labelServerAddressEnabled;


            if (usernameParameter != null)
            {
                this.labelUsername.Visible = this.textBoxUsername.Visible = mManager.EvaluateExpression(usernameParameter.Show, usernameParameter);
                this.labelUsername.Enabled = this.textBoxUsername.Enabled = mManager.EvaluateExpression(usernameParameter.State, usernameParameter);
            }
            if (passwordParameter != null)
            {
                this.labelPassword.Visible = this.textBoxPassword.Visible = mManager.EvaluateExpression(passwordParameter.Show, passwordParameter);
                this.labelPassword.Enabled = this.textBoxPassword.Enabled = mManager.EvaluateExpression(passwordParameter.State, passwordParameter);
            }
            if (filenameParameter != null)
            {
                this.labelFileName.Visible = this.textBoxFileName.Visible = mManager.EvaluateExpression(filenameParameter.Show, filenameParameter);
                this.labelFileName.Enabled = this.textBoxFileName.Enabled = mManager.EvaluateExpression(filenameParameter.State, filenameParameter);
            }
            if (appendParameter != null)
            {
                this.checkBoxAppend.Visible = mManager.EvaluateExpression(appendParameter.Show, appendParameter);
                this.checkBoxAppend.Enabled = mManager.EvaluateExpression(appendParameter.State, appendParameter);
            }
        }
        
        /// <summary>
        /// Mirrors an enable-flag change into the checkbox and re-runs the server name check, since
        /// disabling transfer clears the error and enabling it may show one for a name typed
        /// earlier.
        /// </summary>
        private void FTPResultEnabledParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxFTPResult.Checked = FTPResultEnabledParameter.Value;
            this.errorProviderDomainName.SetError(this.textBoxServerName, (GenericUtils.ValidDomainNameOrIPAddress(textBoxServerName.Text) || !FTPResultEnabledParameter.Value) ? string.Empty : UIResources.GetString("errorInvalidDomainNameIPAddress"));
        }
        /// <summary>
        /// Copies a server name changed elsewhere into the box, then checks it with the same rule
        /// Init uses.
        /// </summary>
        private void serverNameParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.textBoxServerName.Text = this.serverNameParameter.ValueString;
            this.errorProviderDomainName.SetError(this.textBoxServerName, (GenericUtils.ValidDomainNameOrIPAddress(textBoxServerName.Text) || (FTPResultEnabledParameter != null && !FTPResultEnabledParameter.Value)) ? string.Empty : UIResources.GetString("errorInvalidDomainNameIPAddress"));
        }
        private void serverPortParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            // The cast assumes the new value lies within the range Init gave the control; a value
            // outside it would make the NumericUpDown throw.
            this.numericUpDownPort.Value = (decimal)this.serverPortParameter.Value;
        }
        private void usernameParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.textBoxUsername.Text = usernameParameter.ValueString;
        }
        private void passwordParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.textBoxPassword.Text = passwordParameter.ValueString;
        }
        private void filenameParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.textBoxFileName.Text = filenameParameter.ValueString;
        }
        private void appendParameter_ValueChanged(object sender, ParameterValueChangedEventArgs e)
        {
            this.checkBoxAppend.Checked = this.appendParameter.Value;
        }
        /// <summary>
        /// Writes the checkbox state to the enable flag; the flag's ValueChanged handler then
        /// refreshes the checkbox and the server name error.
        /// </summary>
        private void checkBoxFTPResult_CheckedChanged(object sender, EventArgs e)
        {
            this.FTPResultEnabledParameter.Value = checkBoxFTPResult.Checked;
        }

        /// <summary>
        /// Return commits the server name only if it is a valid domain name or IP address;
        /// otherwise it beeps, shows the error and leaves the parameter unchanged.
        /// </summary>
        private void textBoxServerName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (GenericUtils.ValidDomainNameOrIPAddress(textBoxServerName.Text))
                {
                    this.errorProviderDomainName.SetError(this.textBoxServerName, string.Empty);
                    serverNameParameter.ValueString = textBoxServerName.Text;
                }
                else
                {
                    System.Media.SystemSounds.Beep.Play();
                    this.errorProviderDomainName.SetError(this.textBoxServerName, UIResources.GetString("errorInvalidDomainNameIPAddress"));
                }
            }
        }
        /// <summary>
        /// Leaving the box applies the same validation as Return, so an invalid name is never
        /// written, whether or not transfer is enabled.
        /// </summary>
        private void textBoxServerName_Leave(object sender, EventArgs e)
        {
            if (serverNameParameter != null)
            {
                if (GenericUtils.ValidDomainNameOrIPAddress(textBoxServerName.Text))
                {
                    this.errorProviderDomainName.SetError(this.textBoxServerName, string.Empty);
                    serverNameParameter.ValueString = textBoxServerName.Text;
                }
                else
                {
                    System.Media.SystemSounds.Beep.Play();
                    this.errorProviderDomainName.SetError(this.textBoxServerName, UIResources.GetString("errorInvalidDomainNameIPAddress"));
                }
            }
        }

        /// <summary>
        /// The port is committed on Return, on leaving the control and on mouse-up, the last
        /// covering clicks on the spinner buttons.
        /// </summary>
        private void numericUpDownPort_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.serverPortParameter.Value = Convert.ToInt32(this.numericUpDownPort.Value);
            }
        }
        private void numericUpDownPort_Leave(object sender, EventArgs e)
        {
            if(serverPortParameter != null)
            {
                serverPortParameter.Value = System.Convert.ToInt32(this.numericUpDownPort.Value);
            }

            // If the user cleared the text, the box is refilled from Value so the display matches
            // the port just written to the parameter.
            if (this.numericUpDownPort.Text == "")
            {
                this.numericUpDownPort.Text = this.numericUpDownPort.Value.ToString();
            }
        }
        private void numericUpDownPort_MouseUp(object sender, MouseEventArgs e)
        {
            this.serverPortParameter.Value = System.Convert.ToInt32(this.numericUpDownPort.Value);
        }

        /// <summary>
        /// User name, password and file name are written unchecked on Return or when focus leaves;
        /// only the server name is validated.
        /// </summary>
        private void textBoxUsername_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                usernameParameter.ValueString = textBoxUsername.Text;
            }
        }
        private void textBoxUsername_Leave(object sender, EventArgs e)
        {
            if (usernameParameter != null)
            {
                usernameParameter.ValueString = textBoxUsername.Text;
            }
        }

        private void textBoxPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                passwordParameter.ValueString = textBoxPassword.Text;
            }
        }
        private void textBoxPassword_Leave(object sender, EventArgs e)
        {
            if (passwordParameter != null)
            {
                passwordParameter.ValueString = textBoxPassword.Text;
            }
        }

        /// <summary>
        /// Rejects a typed character that is not allowed where the caret is. Text up to the last
        /// '/' or '\' counts as the path part, and the rest counts as the file name part.
        /// </summary>
        private void textBoxFileName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The path set is copied into an array two slots larger, with '*' and '?' written into
            // it; the file-name set rejects the separators too.
            char[] invalidFileCharacters = Path.GetInvalidFileNameChars();
            char[] invalidPathCharacters = Path.GetInvalidPathChars();
            char[] invalidFilePathCharacters = new Char[invalidPathCharacters.Length + 2];
            Array.Copy(invalidPathCharacters, invalidFilePathCharacters, invalidPathCharacters.Length);
            invalidFilePathCharacters[invalidPathCharacters.Length] = '*';
            invalidFilePathCharacters[invalidPathCharacters.Length - 1] = '?';
            
            // Finds where the file name starts: with no separator LastIndexOf gives -1 and Max
            // keeps 0; for "logs/out" it is 4, the index of the '/'.
            int fileStartIndex = Math.Max(0, textBoxFileName.Text.LastIndexOf('/'));
            fileStartIndex = Math.Max(fileStartIndex, textBoxFileName.Text.LastIndexOf('\\'));

            if ((e.KeyChar == '/') || (e.KeyChar == '\\'))
            {
                // Typing a separator makes the whole current text count as path, so the separator
                // is checked against the path set. For "logs/out" with the caret at 8, '/' is then
                // accepted, while ':' typed there is checked against the file-name set and
                // rejected.
                fileStartIndex = textBoxFileName.Text.Length;
            }
            // A caret at or before the file start uses the path set; after it, the file-name set.
            // For "abc", the caret at 0 uses the path set and the caret at 3 uses the file-name
            // set.
            char[] relevantInvalidCharsArray = textBoxFileName.SelectionStart <= fileStartIndex ? invalidFilePathCharacters : invalidFileCharacters;
            foreach (char c in relevantInvalidCharsArray)
            {
                if (c == e.KeyChar)
                {
                    //Ignore control characters
                    if(e.KeyChar >= 0x01 && e.KeyChar <= 0x1f)
                        continue;
                    // Marking the key handled stops the character from reaching the box; the beep
                    // tells the user it was refused.
                    e.Handled = true;
                    System.Media.SystemSounds.Beep.Play();
                }
            }
        }
        private void textBoxFileName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                 filenameParameter.ValueString = textBoxFileName.Text;
            }
        }
        private void textBoxFileName_Leave(object sender, EventArgs e)
        {
            if (filenameParameter != null)
            {
                filenameParameter.ValueString = textBoxFileName.Text;
            }
        }

        /// <summary>
        /// Writes the checkbox state to the append parameter; that parameter's ValueChanged handler
        /// sets the checkbox back to the stored value.
        /// </summary>
        private void checkBoxAppend_CheckedChanged(object sender, EventArgs e)
        {
            appendParameter.Value = checkBoxAppend.Checked;
        }
    }
}
