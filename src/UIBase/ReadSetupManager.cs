using System;
using System.Windows.Forms;

using Cognex.GalnoRia.DataMan.DataObjects;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>
	/// Switches the active read setup of the device the main window shows (MainGuiManager's
	/// selected device), tells the OnSetupChanged listeners, and keeps the setup selector (a combo
	/// box, or a control holding one) listing the device's public read setups with the active one
	/// selected.
	/// </summary>
	public class ReadSetupManager : IReadSetupManager
	{
		#region Fields

		private Control mSetupSelector;
		private ComboBox mComboBox;
		private MainGuiManager mMainGuiManager;
		private bool mManualSetupChangingEnabled = true;
		private bool mRefreshing;

		#endregion

		#region Constructors

		public ReadSetupManager(Control setupSelector, MainGuiManager mainGuiManager)
		{
			mSetupSelector = setupSelector;
			mMainGuiManager = mainGuiManager;
			mComboBox = FindComboBox(setupSelector);
			if (mComboBox != null)
			{
				mComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
				mComboBox.DisplayMember = "NameTranslated";
				mComboBox.SelectedIndexChanged += comboBox_SelectedIndexChanged;
			}
		}

		#endregion

		#region Events

		public event EventHandler OnSetupChanged;

		#endregion

		#region Properties

		/// <summary>The manager of the device shown (null while none).</summary>
		private ManagerBase Manager
		{
			get { return mMainGuiManager == null ? null : mMainGuiManager.SelectedDevice; }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Makes the public read setup with this id active and tells OnSetupChanged; nothing
		/// happens while manual changing is off or the device has no such setup.
		/// </summary>
		public void ChangeActiveSetup(int setupId, object sender)
		{
			ManagerBase manager = Manager;
			if (!mManualSetupChangingEnabled || manager == null || manager.SetupContainer == null)
				return;
			SetupTree setup = manager.SetupContainer.SearchPublicSetupsById(setupId);
			if (setup == null || setup == manager.CurrentSetup)
				return;
			manager.SetCurrentSetup(setup);
			RefreshSetupSelectorGui();
			EventHandler handler = OnSetupChanged;
			if (handler != null)
				handler(sender, EventArgs.Empty);
		}

		public void EnableManualSetupChanging(bool enable)
		{
			mManualSetupChangingEnabled = enable;
			RefreshSetupSelectorGui();
		}

		public void RefreshSetupSelectorGui()
		{
			if (mSetupSelector == null)
				return;
			ManagerBase manager = Manager;
			bool connected = manager != null && manager.Connected && manager.SetupContainer != null;
			mSetupSelector.Enabled = connected && mManualSetupChangingEnabled;
			if (mComboBox == null)
				return;
			mRefreshing = true;
			try
			{
				mComboBox.Items.Clear();
				if (!connected)
					return;
				foreach (SetupTree setup in manager.SetupContainer.AllPublicSetups)
				{
					mComboBox.Items.Add(setup);
					if (setup == manager.CurrentSetup)
						mComboBox.SelectedItem = setup;
				}
			}
			finally
			{
				mRefreshing = false;
			}
		}

		public void UnInit()
		{
			if (mComboBox != null)
				mComboBox.SelectedIndexChanged -= comboBox_SelectedIndexChanged;
			mComboBox = null;
			mSetupSelector = null;
			mMainGuiManager = null;
		}

		#endregion

		#region Private methods

		private static ComboBox FindComboBox(Control control)
		{
			if (control == null)
				return null;
			if (control is ComboBox)
				return (ComboBox)control;
			foreach (Control child in control.Controls)
			{
				ComboBox found = FindComboBox(child);
				if (found != null)
					return found;
			}
			return null;
		}

		private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetupTree setup = mComboBox.SelectedItem as SetupTree;
			if (!mRefreshing && setup != null)
				ChangeActiveSetup(setup.Id, mSetupSelector);
		}

		#endregion
	}
}
