/*
 * Brings a disabled gangster back into play at a spawn point around this object. SpawnNewGangster
 * re-enables the gangster's components, collects GangsterPoint colliders in a ring around this
 * object and moves the gangster there. When it finds no point it retries every 2 seconds. The
 * points and usedIndexes lists are shared scratch state and are cleared after each call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GangsterSpwanner : MonoBehaviour
{
    public int maxGangster;

    [HideInInspector]
    public int counter;

    public List<GameObject> points;
    /// <summary>
    /// Its radius is the outer limit of the spawn point search.
    /// </summary>
    public SphereCollider GangsterRemover;

    /// <summary>
    /// Indexes already picked during one placement pass, so that GetRandomInt does not repeat them.
    /// </summary>
    private readonly List<int> usedIndexes = new List<int>();

    #region Pooling

    public void SpawnGangstersWithDelay()
    {
        StartCoroutine(CallSpawner());
    }

    private IEnumerator CallSpawner()
    {
        yield return new WaitForSeconds(5f);
        SpwanGangster();
    }

    public void SpwanGangster()
    {
        var hitColliders = Physics.OverlapSphere(transform.position, GangsterRemover.radius, LayerMask.GetMask("GangsterEnemy"));

        for (var i = 0; i < hitColliders.Length; i++)
            if (hitColliders[i].gameObject.CompareTag("GangsterPoint") &&
                Vector3.Distance(hitColliders[i].transform.position, transform.position) > GetComponent<SphereCollider>().radius)
                points.Add(hitColliders[i].gameObject);
        usedIndexes.Clear();
        points.Clear();
    }

    /// <summary>
    /// Waits the given whole number of seconds before calling SpawnNewGangster.
    /// </summary>
    public void SpawnNewGangsterWithDelay(GameObject obj, int time)
    {
        StartCoroutine(SpawnerDelay(obj, time));
    }


    private IEnumerator SpawnerDelay(GameObject obj, int t)
    {
        yield return new WaitForSeconds(t);
        SpawnNewGangster(obj);
    }

    public void SpawnNewGangster(GameObject person)
    {
        person.GetComponent<BoxCollider>().enabled = true;
        person.GetComponent<NavMeshAgent>().enabled =true;
        person.GetComponent<HealthEnemy>().isAlive = true;
        person.GetComponent<GangsterScript>().enabled = true;
        person.GetComponent<HealthEnemy>().EnableEnemy();




        // Points must lie on the GangsterEnemy layer, inside GangsterRemover's radius but farther
        // away than this object's own SphereCollider radius. With radii 20 and 80, a point 50 away
        // qualifies and one 10 away does not.
        var hitColliders = Physics.OverlapSphere(transform.position, GangsterRemover.radius,LayerMask.GetMask("GangsterEnemy"));

        for (var i = 0; i < hitColliders.Length; i++)
            if (hitColliders[i].gameObject.CompareTag("GangsterPoint") &&
                Vector3.Distance(hitColliders[i].transform.position, transform.position) > GetComponent<SphereCollider>().radius)
                points.Add(hitColliders[i].gameObject);
        // With no spawn point found, retries every 2 seconds until one appears.
        if (points.Count == 0)
        {
            Debug.Log("Again Checking!");
            StartCoroutine(CheckSpawnAgainAfterTime(person));
        }

        // Each pass picks a different random point and moves the gangster there, so once all
        // passes are done it stands at the last point picked.
        for (var i = 0; i < points.Count; i++)
            if (person != null)
            {
                var index = GetRandomInt(0, points.Count);
                person.transform.position = points[index].transform.position;
                person.transform.rotation = points[index].transform.rotation;
                usedIndexes.Add(index);
            }

        usedIndexes.Clear();
        points.Clear();
    }

    private IEnumerator CheckSpawnAgainAfterTime(GameObject obj)
    {
        yield return new WaitForSeconds(2f);
        SpawnNewGangster(obj);
    }

    /// <summary>
    /// Max is exclusive. The method redraws until it gets an unused index, so at least one index in
    /// range must be unused; the caller keeps this true by drawing at most points.Count times.
    /// </summary>
    private int GetRandomInt(int min, int max)
    {
        var randomValue = Random.Range(min, max);

        while (usedIndexes.Contains(randomValue)) randomValue = Random.Range(min, max);

        return randomValue;
    }

    /// <summary>
    /// Range(0, 10) yields 0 to 9, and values 0 to 5 return true, so about 6 in 10 calls give true.
    /// </summary>
    public bool GetRandomBoolVal()
    {
        var val = Random.Range(0, 10);
        if (val > 5)
            return false;
        return true;
    }

    #endregion
}
