// Stand-in for the engine.
using System;

namespace UnityEngine {

	/// <summary>Components that AddComponent adds first.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		internal readonly Type[] types;

		/// <summary>Requires the given components.</summary>
		public RequireComponent (params Type[] types) {
			this.types = types;
		}
	}
}
