/*
 * Serializable shared variable holding a Vector2; implicit conversion wraps a raw vector in a new
 * instance.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
	[System.Serializable]
	public class SharedVector2 : SharedVariable<Vector2>
	{
		public static implicit operator SharedVector2(Vector2 value) { return new SharedVector2 { mValue = value }; }
	}
}
