namespace Cognex.GalnoRia.DataMan.DataObjects
{
	/// <summary>
	/// Level of a diagnostic log message, passed to Debug.print as its number.
	/// </summary>
	public enum TraceLevel
	{
		Error = 1,
		Verbose = 4
	}
}
