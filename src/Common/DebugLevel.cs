namespace Cognex.GalnoRia.DataMan.Common
{
	/// <summary>Level of a message given to <see cref="Utils.Debug"/>.</summary>
	public enum DebugLevel
	{
		Verbose,
		Warning,
		Error
	}
}
