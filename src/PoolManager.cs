/*
 * Keeps idle, deactivated prefab copies in lists keyed by tag so spawning reuses them instead of
 * instantiating new ones. GetObjectFromPool removes the object it returns from its list and never
 * activates it, so the caller must call SetActive(true); ReCycleGameObject deactivates an object
 * and appends it again. Lists are filled ahead of time through AddGameObjectToPool or on the first
 * request for an unknown tag, and prefabs sharing a tag share one list.
 */
using System.Collections.Generic;
using UnityEngine;

public class PoolManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; Instance returns null until then.
    /// </summary>
    private static PoolManager poolManager;

    public int poolLength = 3;

    /// <summary>
    /// Holds only idle objects: taken ones are removed and come back only through
    /// ReCycleGameObject.
    /// </summary>
    Dictionary<string, List<GameObject>> objectPool = new Dictionary<string, List<GameObject>>();

    /**
      * Get Instance of PoolManager
      * 
      * 
      */
    public static PoolManager Instance
    {
        get
        {
            return poolManager;
        }
    }

    private void InstantiatePool(GameObject prefabe, int length)
    {
        if (!objectPool.ContainsKey(prefabe.tag))
        {
            objectPool.Add(prefabe.tag, new List<GameObject>());
        }

        for (int i = 0; i < length; i++)
        {
            GameObject newObj = (GameObject)Instantiate(prefabe);
            newObj.SetActive(false);
            // The clone keeps the prefab's tag, so this is the list ensured above.
            objectPool[newObj.tag].Add(newObj);
        }
    }

    /**
        * Get Fress Element from pool
        * 
        * @param gameobject 
        */
    public GameObject GetObjectFromPool(GameObject gameobject)
    {
        GameObject returnGameObject = null;

        if (objectPool.ContainsKey(gameobject.tag))
        {
            bool isRecycle = false;
            for (int i = 0; i < objectPool[gameobject.tag].Count; i++)
            {
                // The null check also skips destroyed objects, which Unity compares equal to null;
                // they stay in the list.
                if (objectPool[gameobject.tag][i] != null && !objectPool[gameobject.tag][i].activeSelf)
                {
                    returnGameObject = objectPool[gameobject.tag][i];
                    objectPool[gameobject.tag].RemoveAt(i);
                    isRecycle = true;
                    break; 
                }
            }

            if (!isRecycle)
            {
                // With every pooled copy in use, a fresh clone is returned; it joins the pool only
                // once recycled.
                returnGameObject = (GameObject)Instantiate(gameobject);
            }

            return returnGameObject;
        }
        else
        {
            // Unknown tag: build poolLength copies (3 by default), hand out the first and leave
            // the rest idle.
            AddGameObjectToPool(gameobject, poolLength);
            returnGameObject = objectPool[gameobject.tag][0];
            objectPool[gameobject.tag].RemoveAt(0);
            return returnGameObject;
        }
    }

    /**
      * Add GameObject to Pool
      * 
      * @param prefabe
      * @param length
      *  
      */
    public void AddGameObjectToPool(GameObject prefabe, int length)
    {
        InstantiatePool(prefabe, length);
    }

    /**
    * Add Array of GameObject to Pool
    * 
    * @param prefabe
    * @param length
    *  
    */
    public void AddGameObjectToPool(GameObject[] prefabe, int lengthOfEachGameObject)
    {
        foreach (GameObject prefab in prefabe)
        {
            InstantiatePool(prefab, lengthOfEachGameObject);
        }
    }

    /**
   * Recycling the GameObject that is currently not in use
   * 
   * @param gamebject
   * 
   *  
   */
    public void ReCycleGameObject(GameObject gameobject)
    {
        if (!objectPool.ContainsKey(gameobject.tag))
        {
            objectPool.Add(gameobject.tag, new List<GameObject>());
        }

        gameobject.SetActive(false);
        objectPool[gameobject.tag].Add(gameobject);
    }

    /**
   * Recycling all GameObject
   * 
   *  
   */
    public void RecycleAllGameObject()
    {

        foreach (string key in objectPool.Keys)
        {
            // FindGameObjectsWithTag returns only active objects, so every active object with a
            // pooled tag is deactivated and listed, even ones never taken from the pool.
            GameObject[] listOfGameObjects = GameObject.FindGameObjectsWithTag(key);
            foreach (GameObject gameObj in listOfGameObjects)
            {
                ReCycleGameObject(gameObj);
            }
        }
    }

    /**
    * Clear Pool of GameOBject
    * 
    * @param  key of gameObject.tag
    *  
    */
    public void ClearPoolObjects(string gameObjectTag)
    {
        if (objectPool.ContainsKey(gameObjectTag))
        {
            // Only drops the references; the objects themselves stay in the scene.
            objectPool[gameObjectTag].Clear();
        }
    }

    /**
   * Get Length of Objects
   * 
   * @param key
   *  
   */
    public int GetLength(string key)
    {
        // Throws KeyNotFoundException for a tag that was never pooled.
        return objectPool[key].Count;
    }

    // Use this for initialization
    void Awake()
    {
        poolManager = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
