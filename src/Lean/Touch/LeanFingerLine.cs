/*
 * Extends LeanFingerTrail with serializable UnityEvent types carrying two Vector3 values or one,
 * so Inspector can show them.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Lean.Touch
{
	public class LeanFingerLine : LeanFingerTrail
	{
		[System.Serializable] public class Vector3Vector3Event : UnityEvent<Vector3, Vector3> {}
		[System.Serializable] public class Vector3Event : UnityEvent<Vector3> {}
	}
}
