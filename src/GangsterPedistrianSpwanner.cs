using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Respawns pedestrians, as GangsterSpwanner does gangsters: a reset pedestrian gets back the
/// components turned off on its death and is moved to a random "PedistrianPoint" beyond this
/// object's own sphere but inside PedestrianRemover's radius.
/// </summary>
public class GangsterPedistrianSpwanner : MonoBehaviour
{
    public List<GameObject> points;
    public SphereCollider PedestrianRemover;

    /// <summary>
    /// With no point in range, tries again every 2 seconds.
    /// </summary>
    public void SpawnNewPedestrians(GameObject person)
    {
        person.GetComponent<BoxCollider>().enabled = true;
        person.GetComponent<NavMeshAgent>().enabled = true;
        person.GetComponent<HealthEnemy>().isAlive = true;
        person.GetComponent<PedistrianScript>().enabled = true;
        person.GetComponent<EnemyFightHandler>().enabled = true;

        var hitColliders = Physics.OverlapSphere(transform.position, PedestrianRemover.radius);
        for (var i = 0; i < hitColliders.Length; i++)
            if (hitColliders[i].gameObject.CompareTag("PedistrianPoint") &&
                Vector3.Distance(hitColliders[i].transform.position, transform.position) > GetComponent<SphereCollider>().radius)
                points.Add(hitColliders[i].gameObject);

        if (points.Count == 0)
        {
            StartCoroutine(CheckSpawnAgainAfterTime(person));
            return;
        }

        var point = points[Random.Range(0, points.Count)];
        person.transform.position = point.transform.position;
        person.transform.rotation = point.transform.rotation;
        person.GetComponent<PedistrianScript>().isRespawned = true;
        points.Clear();
    }

    private IEnumerator CheckSpawnAgainAfterTime(GameObject obj)
    {
        yield return new WaitForSeconds(2f);
        SpawnNewPedestrians(obj);
    }
}
