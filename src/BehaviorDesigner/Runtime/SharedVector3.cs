/*
 * Serializable shared variable holding a Vector3; implicit conversion wraps a raw vector in a new
 * instance.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
	[System.Serializable]
	public class SharedVector3 : SharedVariable<Vector3>
	{
		public static implicit operator SharedVector3(Vector3 value) { return new SharedVector3 { mValue = value }; }
	}
}
