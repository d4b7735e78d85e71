namespace Cognex.GalnoRia.DataMan.Utils
{
	/// <summary>An object (such as a grid cell's tag) that re-reads its texts after a language change.</summary>
	public interface ISetLanguage
	{
		void SetLanguage();
	}

	/// <summary>A writer of two-column text: a caption and its value per line.</summary>
	public interface ITextBuilder
	{
		void WriteLine(string caption, string value);
	}
}
