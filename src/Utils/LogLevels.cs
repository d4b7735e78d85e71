namespace Cognex.GalnoRia.DataMan.Utils
{
	/// <summary>Severity of a message given to <see cref="Debug"/>.</summary>
	public enum Criticality
	{
		eDebug,
		eModerate,
		eSevere
	}

	/// <summary>Level of a message given to <see cref="Debug"/>.</summary>
	public enum LogLevel
	{
		ERROR
	}

	/// <summary>Priority of a message given to <see cref="Debug"/>.</summary>
	public enum Priority
	{
		Warning,
		Error
	}

	/// <summary>Level of a message given to <see cref="Debug"/>; ForDevelopers marks developer-only messages.</summary>
	public enum DebugLevels
	{
		Verbose,
		Low,
		Either,
		ForDevelopers,
		Error
	}

	/// <summary>Trace event kind of a message given to <see cref="Debug"/>.</summary>
	public enum ExtendedTraceEventType
	{
		Error
	}
}
