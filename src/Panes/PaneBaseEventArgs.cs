/*
 * Two event-argument types: one carries a pane and an optional tab-page name, the other a dialog
 * title and a tab-page name, all read-only after construction.
 */
using System;

namespace Cognex.GalnoRia.DataMan.UI.Panes
{
	public class PaneBaseEventArgs : System.EventArgs
	{
		private PaneBase pane;
		private string tabPageNameToSelect;

		/// <summary>
		/// Leaves TabPageNameToSelect null, so handlers get a pane with no tab to select.
		/// </summary>
		public PaneBaseEventArgs(PaneBase pane)
			: this(pane, null)
		{ }

		public PaneBaseEventArgs(PaneBase pane, string tabPageNameToSelect)
		{
			this.pane = pane;
			this.tabPageNameToSelect = tabPageNameToSelect;
		}

		public PaneBase Pane
		{
			get
			{
				return this.pane;
			}
		}

		public string TabPageNameToSelect
		{
			get
			{
				return this.tabPageNameToSelect;
			}
		}
	}

	public class PaneDialogBaseEventArgs : System.EventArgs
	{
		private string dialogTitle;
		private string tabPageName;

		public PaneDialogBaseEventArgs(string dialogTitle, string tabPageName)
		{
			this.dialogTitle = dialogTitle;
			this.tabPageName = tabPageName;
		}

		public string DialogTitle
		{
			get
			{
				return dialogTitle;
			}
		}

		public string TabPageName
		{
			get
			{
				return tabPageName;
			}
		}
	}

}
