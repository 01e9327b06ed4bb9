// Stand-in for Opsive's CharacterHealth: keeps the character's health between 0 and its maximum.
using UnityEngine;

namespace Opsive.ThirdPersonController
{
    public class CharacterHealth : MonoBehaviour
    {
        public float maxHealth = 100f;
        public float currentHealth = 100f;

        public void Damage(float amount, Vector3 position, Vector3 force)
        {
            currentHealth = Mathf.Max(currentHealth - amount, 0f);
        }

        public void IncreaseHealth(float amount)
        {
            currentHealth = Mathf.Min(currentHealth + amount, maxHealth);
        }
    }
}
