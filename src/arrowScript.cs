/*
 * Each frame turns the arrow to face the target, when both are assigned.
 */
using UnityEngine;

public class arrowScript : MonoBehaviour
{
	public Transform arrow;
	public Transform target;

	void Update()
	{
		if (arrow != null && target)
		{
			arrow.LookAt (target.position);
		}
	}
}
