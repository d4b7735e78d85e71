namespace Cognex.GalnoRia.DataMan.UIBase
{
	// Named levels the panes give to TableViewHeaderNode.

	/// <summary>Header levels of the code-size dialogs.</summary>
	public enum TableViewVisibilityState
	{
		Show = 1,
		Unknown = 2
	}

	/// <summary>Header level of the UPC dialog.</summary>
	public enum TableViewUpdateStatus
	{
		Velocity = 1
	}

	/// <summary>Header levels of the network tab pages.</summary>
	public enum DataFolderItemType
	{
		Network = 1,
		Parameter = 2
	}

	/// <summary>Header levels of the industrial protocol tables.</summary>
	public enum TableHeading
	{
		HEADING = 2,
		SUB_HEADING = 3
	}

	/// <summary>Header level of the industrial protocols dialog.</summary>
	public enum TableViewHeaderNodeCols
	{
		ParameterList = 1
	}

	/// <summary>Header level of the telnet tab page.</summary>
	public enum OtherPanes
	{
		Telnet = 1
	}

	/// <summary>Header level of the non-printing characters dialog.</summary>
	public enum DialogueType
	{
		NonprintingChars = 1
	}

	/// <summary>Table view column levels.</summary>
	public static class TableView
	{
		public enum Columns
		{
			ParameterValue = 1
		}
	}

	/// <summary>Banner levels; YELLOW is the level of the output delay tab page header.</summary>
	public static class BannerPanel
	{
		public enum Level
		{
			YELLOW = 1
		}
	}
}
