/*
 * Serializable shared variable holding a Vector4; implicit conversion wraps a raw vector in a new
 * instance.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
	[System.Serializable]
	public class SharedVector4 : SharedVariable<Vector4>
	{
		public static implicit operator SharedVector4(Vector4 value) { return new SharedVector4 { mValue = value }; }
	}
}
