using System;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>Switches the active read setup and tells the listeners (see ReadSetupManager).</summary>
	public interface IReadSetupManager
	{
		/// <summary>Raised after the active read setup changed; the sender is who changed it.</summary>
		event EventHandler OnSetupChanged;

		/// <summary>Makes the read setup with this id the active one.</summary>
		void ChangeActiveSetup(int setupId, object sender);

		/// <summary>Allows or forbids changing the active setup by hand.</summary>
		void EnableManualSetupChanging(bool enable);

		/// <summary>Fills the setup selector again from the device's read setups.</summary>
		void RefreshSetupSelectorGui();

		/// <summary>Lets go of the setup selector and the manager.</summary>
		void UnInit();
	}
}
