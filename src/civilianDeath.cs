/*
 * Declares Unity collision, trigger and frame callbacks whose bodies are empty, so they do
 * nothing.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

public class civilianDeath : MonoBehaviour
{
  private void OnCollisionEnter(Collision coll)
  {
  }

  private void OnTriggerEnter(Collider coll)
  {
  }

  private void Start()
  {
  }

  private void Update()
  {
  }
}
