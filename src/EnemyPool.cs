/*
 * Keeps a reusable list of enemy instances. A static reference is set in Awake, and Start fills
 * the list with pooledAmount inactive copies of random prefabs.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class EnemyPool : MonoBehaviour
{
    public static EnemyPool enemyPoolInstance;
    public GameObject[] enemyObj;
    public int pooledAmount = 30;
    public bool lockPoolSize;
    private List<GameObject> pooledObjects;
    private int EnemyIndex;
    int currentIndex;
    void Awake()
    {
        enemyPoolInstance = this;
    }

    // Use this for initialization
    void Start()
    {
        pooledObjects = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++)
        {
            // EnemyIndex keeps the last prefab index chosen here, and later growth of the pool
            // reuses it.
            EnemyIndex = Random.Range(0, enemyObj.Length);
            GameObject enemy = Instantiate(enemyObj[EnemyIndex]);
            enemy.SetActive(false);
            pooledObjects.Add(enemy);
        }
    }

    public GameObject GetPooledObject()
    {
        for (int i = 0; i < pooledObjects.Count; i++)
        {
            // The search wraps around from currentIndex. For example, with 30 objects,
            // currentIndex 28, and 28 and 29 both active, index 0 is returned and currentIndex
            // becomes 1.
            int index = (currentIndex + i) % pooledObjects.Count;
            // Only inactive objects count as free, so the caller must activate the returned one to
            // mark it as in use.
            if (!pooledObjects[index].activeInHierarchy)
            {
                currentIndex = (index + 1) % pooledObjects.Count;
                return pooledObjects[index];
            }
        }
        // When every object is active, a new instance is added unless lockPoolSize is set, in
        // which case null is returned.
        if (!lockPoolSize)
        {
            GameObject enemy = Instantiate(enemyObj[EnemyIndex]);
            pooledObjects.Add(enemy);
            return enemy;
        }
        return null;
    }

}
