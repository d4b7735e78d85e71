namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>How text content is laid out.</summary>
	public static class TextContentFormat
	{
		/// <summary>Reading direction of text content.</summary>
		public enum DIRECTION
		{
			LeftToRight,
			RightToLeft
		}
	}
}
