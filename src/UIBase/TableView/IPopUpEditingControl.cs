using System.Windows.Forms;

namespace Cognex.GalnoRia.DataMan.UIBase
{
	/// <summary>Raised when a pop-up editor was closed with OK.</summary>
	public delegate void EditorClosedEventHandler();

	/// <summary>A control that edits a value in a pop-up dialog (for a table view cell).</summary>
	public interface IPopUpEditingControl
	{
		/// <summary>Shows editorUI in a modal dialog with the caption over owner.</summary>
		void ShowEditor(string caption, IWin32Window owner, Control editorUI);

		/// <summary>The edited value as text.</summary>
		string GetStringRepresentationOfValue();

		/// <summary>Prepares the editor with what it edits (its own order of arguments).</summary>
		void Initialize(params object[] initializationParameters);

		/// <summary>The control that edits.</summary>
		Control Editor { get; }

		/// <summary>Raised when the editor was closed with OK.</summary>
		event EditorClosedEventHandler EditorClosed;
	}
}
