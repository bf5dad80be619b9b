/*
 * Lazily creates one persistent manager that maps pool names to ObjectPool instances, with every
 * pool root parented under the manager's own GameObject. Pushing to an unknown name creates a
 * pool, and shrinking pools remove themselves through RemoveObjectPool.
 */
using System.Collections.Generic;
using UniRx;
using uFrame.Kernel;
using UnityEngine;

public class ObjectPoolingManager : MonoBehaviour
{
	private static volatile ObjectPoolingManager _instance;
	private Dictionary<string,ObjectPool> _objectPools;
	private static GameObject _root;
	private ObjectPoolingManager()
	{
		_objectPools = new Dictionary<string, ObjectPool>();
	}

	private static object _syncRoot = new object();
	public static ObjectPoolingManager Instance
	{
		get
		{
			if (_instance == null)
			{

				// The second null check inside the lock stops two callers that both passed the
				// first check from each creating a manager.
				lock (_syncRoot)
				{
					if (_instance == null)
					{
						_root=new GameObject("ObjectPools");
						_instance = _root.AddComponent<ObjectPoolingManager>();

					}
				}
			}

			return _instance;
		}
	}

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public bool CreatePool(string objPoolName, GameObject objToPool, int initialPoolSize, int maxPoolSize,
		bool shouldShrink)
	{
		// A duplicate name keeps the existing pool and returns false.
		if (Instance._objectPools.ContainsKey(objPoolName))
		{			
			return false;
		}

		var op = new ObjectPool(gameObject, objPoolName, objToPool, initialPoolSize, maxPoolSize, shouldShrink);
		Instance._objectPools.Add(objPoolName, op);		
		return true;
	}

	public GameObject GetObject(string objPoolName, string cacheKey)
	{
		GameObject thisObj = null;
		if (_objectPools.ContainsKey(objPoolName))
		{
			thisObj = Instance._objectPools[objPoolName].GetObject(cacheKey);
		}
		return thisObj;
	}

	public ObjectPool GetObjectPool(string objPoolName)
	{
		if (!_objectPools.ContainsKey(objPoolName))
		{
			return null;
		}

		return _objectPools[objPoolName];
	}
	public void PushToObjectPool(string objPoolName, GameObject goObj, string cacheKey)
	{
		if (!_objectPools.ContainsKey(objPoolName))
			CreatePool(objPoolName, goObj, 0, 10, true);
		_objectPools[objPoolName].PushToObjectPool(cacheKey, goObj);
	}

	public void RemoveObjectPool(string objPoolName)
	{
		_objectPools.Remove(objPoolName);
		// Finds the pool root as the child named after the pool.
		Destroy(transform.Find(objPoolName).gameObject);
	}

	
	
}
