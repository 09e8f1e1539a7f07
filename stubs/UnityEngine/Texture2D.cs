// Stand-in for the engine.
namespace UnityEngine {

	/// <summary>A texture; only its name is kept, as nothing is drawn.</summary>
	public class Texture2D : Object {
	}
}
