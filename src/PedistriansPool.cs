/*
 * Keeps reusable inactive copies of prefabs and hands them out by tag. Awake creates the empty
 * list, and Start instantiates amountToPool disabled copies for each entry, so lookups made before
 * Start can only return expanded copies.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class ObjectPoolItem
{
    public int amountToPool;
    public GameObject objectToPool;
    /// <summary>
    /// When true, a tag with no free copy gets a new one instead of null.
    /// </summary>
    public bool shouldExpand;
}


public class PedistriansPool : MonoBehaviour {

    public List<GameObject> pooledObjects;
    public List<ObjectPoolItem> itemsToPool;

  
	void Awake () {
        
        pooledObjects = new List<GameObject>();
    
    }
	

	
	void Start () {
       
        foreach (ObjectPoolItem item in itemsToPool) {

            for (int i = 0; i < item.amountToPool; i++)
            {
                GameObject obj = Instantiate(item.objectToPool);
                obj.SetActive(false);
                pooledObjects.Add(obj);
            }
        
        }
	
	}
	
	public GameObject GetPooledObject(string tag)
    {
        //1.
        for (int i = 0; i < pooledObjects.Count; i++)
        {
            // The first inactive copy with the tag wins; a copy that has been activated stays out
            // of reach until it is deactivated.
            if (!pooledObjects[i].activeInHierarchy && pooledObjects[i].tag == tag)
            {
                return pooledObjects[i];
            }
        }

        //2
        foreach (ObjectPoolItem item in itemsToPool)
        {
            // Entries with the tag but with shouldExpand false are passed over, so null comes back
            // only when no matching entry may expand.
            if (item.objectToPool.tag == tag)
            {
                if (item.shouldExpand)
                {
                    GameObject obj = Instantiate(item.objectToPool);
                    obj.SetActive(false);
                    pooledObjects.Add(obj);
                    Debug.LogError("Self:Expanded Happend!");
                    return obj;
                   
                }
            }
        }

        return null;
    }
}
