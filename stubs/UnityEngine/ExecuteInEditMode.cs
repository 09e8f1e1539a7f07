// Stand-in for the engine.
using System;

namespace UnityEngine {

	/// <summary>Marks a script that also runs in the editor; there is none here.</summary>
	public class ExecuteInEditMode : Attribute {
	}
}
