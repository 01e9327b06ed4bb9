/*
 * Pre-creates inactive gangster instances and hands out unused ones by tag. Start fills
 * pooledGangsterObjects from itemsToPool. GetPooledObject returns the first inactive match, or
 * grows the pool when a matching item allows it. Objects come back inactive, so the caller has to
 * activate them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PoolItem
{
    /// <summary>
    /// Number of instances created in Start; zero or a negative number creates none until the pool
    /// expands.
    /// </summary>
    public int amountToPool;
    public GameObject objectToPool;
    /// <summary>
    /// Lets GetPooledObject add an instance when every pooled object with this tag is active.
    /// </summary>
    public bool shouldExpand;
}

public class GangsterPool : MonoBehaviour
{
    public List<GameObject> pooledGangsterObjects;
    public List<PoolItem> itemsToPool;

    private void Start()
    {
        pooledGangsterObjects = new List<GameObject>();
        foreach (var poolItem in itemsToPool)
        for (var i = 0; i < poolItem.amountToPool; i++)
        {
            var obj = Instantiate(poolItem.objectToPool);
            obj.SetActive(false);
            pooledGangsterObjects.Add(obj);
        }
    }

    /// <summary>
    /// Returns null when all matching objects are active and no item with that tag may expand.
    /// Expansion uses the first such item in list order and logs an error each time.
    /// </summary>
    public GameObject GetPooledObject(string tag)
    {
        for (var i = 0; i < pooledGangsterObjects.Count; i++)
            if (!pooledGangsterObjects[i].activeInHierarchy && pooledGangsterObjects[i].tag == tag)
                return pooledGangsterObjects[i];
        foreach (var poolItem in itemsToPool)
            if (poolItem.objectToPool.tag == tag && poolItem.shouldExpand)
            {
                var newObject = Instantiate(poolItem.objectToPool);
                newObject.SetActive(false);
                pooledGangsterObjects.Add(newObject);
                Debug.LogError("Self:Expanded Happend!");
                return newObject;
            }

        return null;
    }
}
