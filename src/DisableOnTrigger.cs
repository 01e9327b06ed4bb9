/*
 * Deactivates its own object when a collider tagged Player enters its trigger.
 */
using UnityEngine;

public class DisableOnTrigger : MonoBehaviour
{
	void OnTriggerEnter(Collider col)
	{
		if (col.CompareTag("Player"))
		{
			gameObject.SetActive(false);
		}
	}
}
