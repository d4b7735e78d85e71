using System;
using Cognex.GalnoRia.DataMan.DataObjects;
using Cognex.GalnoRia.DataMan.DataObjects.Parameters;

namespace Cognex.GalnoRia.DataMan.Business
{
	/// <summary>
	/// The business layer: the program's side of the connection to the device. This part holds
	/// the event types it raises (read results, images, script changes).
	/// <para>The callers name these types three ways: <c>SetupToolBusinessLayer.CodeHandler</c>,
	/// <c>Business.SetupToolBusinessLayer.CodeHandler</c>, and plain <c>CodeHandler</c> in files
	/// that import <c>using static Cognex.GalnoRia.DataMan.Business.SetupToolBusinessLayer;</c>.
	/// So SetupToolBusinessLayer is a class in namespace Business, not a namespace.</para>
	/// <para>The rest of the class (wire client: connection, commands, pushed events, and the static
	/// SetupContainerLockObject) is the other part of this same class, <c>public partial class
	/// SetupToolBusinessLayer</c> in namespace Cognex.GalnoRia.DataMan.Business, in
	/// src/Business/Wire/SetupToolBusinessLayer.cs. No namespace may be named SetupToolBusinessLayer.</para>
	/// </summary>
	public partial class SetupToolBusinessLayer
	{
		public delegate void CodeHandler(object sender, CodeReadEventArgs e);

		/// <summary>One read result from the device.</summary>
		public class CodeReadEventArgs : EventArgs
		{
			public DataManReadResult Result { get; private set; }

			public CodeReadEventArgs(DataManReadResult result)
			{
				Result = result;
			}
		}

		public delegate void SnapShotHandler(object sender, SnapShotEventArgs e);

		/// <summary>One image from the device.</summary>
		public class SnapShotEventArgs : EventArgs
		{
			public Snapshot Snapshot { get; private set; }

			public SnapShotEventArgs(Snapshot snapshot)
			{
				Snapshot = snapshot;
			}
		}

		public delegate void ScriptChangedHandler(object sender, ScriptChangedEventArgs e);

		/// <summary>A device script changed: which one, and its new text.</summary>
		public class ScriptChangedEventArgs : EventArgs
		{
			public ScriptType Type { get; private set; }
			public string Script { get; private set; }

			public ScriptChangedEventArgs(ScriptType type, string script)
			{
				Type = type;
				Script = script;
			}
		}
	}
}
