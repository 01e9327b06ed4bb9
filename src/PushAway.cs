/*
 * Explodes once at Start. It plays the explosion sound and damages every collider inside
 * explosionRadius that is tagged Gangster and carries a HealthEnemy.
 */
using UnityEngine;

public class PushAway : MonoBehaviour
{
    public float explosionForce;
    public float explosionRadius;
    public float objDestroyTime = 2;
    // Use this for initialization
    void Start()
    {
        Explode();
    }

    public void Explode()
    {
        SingeltonBase<SoundManager>.Instance.ExplosionSound();

        // The check runs per collider, so an enemy with several colliders in range receives one
        // damage call per collider.
        Collider[] colliders = Physics.OverlapSphere(transform.position, explosionRadius);
        foreach (Collider col in colliders)
        {
            if (col.tag == "Gangster" && col.gameObject.GetComponent<HealthEnemy>())
            {
                col.gameObject.GetComponent<HealthEnemy>().ApplyDamage(gameObject , 100 , 200 , false);
            }
           
        }
    }
}
