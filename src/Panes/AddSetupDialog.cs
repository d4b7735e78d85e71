/*
 * Asks how a new setup should be made: from defaults, or by copying a setup whose Used flag is
 * set, plus a name for it. The constructor builds the controls, keeps the manager and applies
 * localized text. Callers then use ShowDialogWithInit, which fills the copy list, proposes a name,
 * shows the dialog modally and returns the choices through out parameters. The plain Show and
 * ShowDialog overloads declared here throw instead.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;
using Cognex.GalnoRia.DataMan.UI.Resources;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	/*
	 * This dialog is shown to add a new setup.
	 */
    public partial class AddSetupDialog : DialogBase
	{
		public AddSetupDialog(UIBase.ManagerBase manager)
		{
            // Must run before Init, because SetLanguage writes text into controls that are created
            // here.
            InitializeComponent();
            mManager = manager;
            Init();
		}

		#region Public Methods

		///<summary>
		/// Set language based on resource file
		///</summary>
        public override void SetLanguage()
		{
            this.Text = UIResources.GetString("AddSetupDialogName");
            TitleText = UIResources.GetString("AddSetupDialogName");
            groupBoxInitSetup.Text = UIResources.GetString("gbInitNewReadSetup");
            radioButtonDefaults.Text = UIResources.GetString("rbNewReadSetupUseDefaults");
            radioButtonCopySetup.Text = UIResources.GetString("rbNewReadSetupCopyValues");
            buttonOK.Text = UIResources.GetString("OK");
	        buttonCancel.Text = UIResources.GetString("Cancel");
		}

        private void Init()
        {
            SetLanguage();
        }

        /// <summary>
        /// Unitialize all objects
        /// </summary>
        public void UnInit()
        {
            UnInitDialogBase();
        }

		/// <summary>
		/// Shows dialog box with initilization
		/// </summary>
        public DialogResult ShowDialogWithInit(int nextAvailableSetupId, out bool useDefaults, out int setupToCopy, out string setupName)
		{
			// Controls are reset on each call, and the list is cleared, so reusing the dialog
			// doesn't carry over old choices or duplicate names.
			radioButtonDefaults.Checked = true;
			comboBoxCopyFromSetup.Enabled = false;
			comboBoxCopyFromSetup.Items.Clear();
            foreach (SetupTree setup in mManager.SetupContainer.AllPublicSetups)
            {
                BooleanParameter prm = setup.ContentDataObject(setupUsedPathId) as BooleanParameter;
                // Only setups whose Used flag is a BooleanParameter set to true are listed.
                if (prm != null && prm.Value && setup != null)
                {
                    TextParameter nameParameter = setup.ContentDataObject(setupNamePathId) as TextParameter;
                    if (nameParameter != null)
                    {
                        comboBoxCopyFromSetup.Items.Add(nameParameter.ValueString);
                        // The length of each listed name parameter replaces the designer's limit
                        // of 32, so the last one added wins.
                        textBoxSetupName.MaxLength = nameParameter.Length;
                    }
                }
            }
            
			// With no listed setup, setting index 0 throws ArgumentOutOfRangeException.
			comboBoxCopyFromSetup.SelectedIndex = 0;
            // For example, nextAvailableSetupId 3 gives "Setup 3".
            textBoxSetupName.Text = String.Format(NEW_SETUP_NAME, nextAvailableSetupId);

			DialogResult dr = base.ShowDialog();
			if(dr == DialogResult.OK)
			{
				useDefaults = radioButtonDefaults.Checked;
				// This is a position in the filtered list, not a setup id: if only setups 0 and 2
				// are used, index 1 means setup 2.
				setupToCopy = comboBoxCopyFromSetup.SelectedIndex;
                setupName = textBoxSetupName.Text;
				return dr;
			}
			else
			{
				// Any result other than OK returns defaults true, -1 and an empty name.
				useDefaults = true;
				setupToCopy = -1;
                setupName = String.Empty;
				return dr;
			}
		}
		#endregion

		#region Override Methods

        /// <summary>
        /// This Show Method should never be used, use ShowDialogWithInit()
        /// </summary>
        public new DialogResult ShowDialog()
        {
            // Disable ShowDialog
            throw new ApplicationException(dontCallDirectly);
        }

        /// <summary>
        /// These hide the base methods only when called through an AddSetupDialog reference.
        /// </summary>
        public new DialogResult ShowDialog(IWin32Window owner)
        {
            // Disable ShowDialog
            throw new ApplicationException(dontCallDirectly);
        }

        public new DialogResult Show()
        {
            // Disable Show
            throw new ApplicationException(dontCallDirectly);
        }

        public new DialogResult Show(IWin32Window owner)
        {
            // Disable Show
            throw new ApplicationException(dontCallDirectly);
        }

		#endregion
		#region EventHandlers

		private void radioButtonDefaults_CheckedChanged(object sender, EventArgs e)
		{
			// Both handlers run when the choice changes, and they agree, so the list is enabled
			// only while copying is chosen.
			comboBoxCopyFromSetup.Enabled = !radioButtonDefaults.Checked;
		}

		private void radioButtonCopySetup_CheckedChanged(object sender, EventArgs e)
		{
			comboBoxCopyFromSetup.Enabled = radioButtonCopySetup.Checked;
		}

		#endregion
    }
}
