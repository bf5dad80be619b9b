/*
 * Holds inactive copies of a prefab under a named child GameObject, handing them out by name or
 * from the list's end and taking returned objects back. With shouldShrink, the pool listens for
 * ClearObjectPoolCommand on the kernel event aggregator, and on that event merges its objects into
 * the "NPC" pool, stops listening and has ObjectPoolingManager drop it.
 */
using System;
using System.Collections.Generic;
using UniRx;
using uFrame.Kernel;
using UnityEngine;

public class ObjectPool
{

	public ObjectPool(GameObject root, string objPoolName, GameObject obj, int initialPoolSize,
		int maxPoolSize, bool shouldShrink)
	{
		// maxPoolSize only sets the list's starting capacity.
		pooledObjects = new List<GameObject>(maxPoolSize);
		poolRoot = new GameObject(objPoolName);
		poolName = objPoolName;
		poolRoot.transform.SetParent(root.transform);

		for (int i = 0; i < initialPoolSize; i++)
		{
			var newObject = UnityEngine.Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
			newObject.SetActive(false);
			newObject.transform.SetParent(poolRoot.transform, false);
			pooledObjects.Add(newObject);
		}
		
		if(shouldShrink)
			
			_disposer = uFrameKernel.EventAggregator.GetEvent<ClearObjectPoolCommand>().Subscribe(_ => { this.Shrink(null); });
	}

	public List<GameObject> pooledObjects;
	public GameObject poolRoot;
	private string poolName;
	private IDisposable _disposer;

	public GameObject GetObject(string cacheKey)
	{
		GameObject thisObject = null;

		if (pooledObjects.Count > 0)
		{
			// An exact name match is taken first; otherwise the last entry, usually the most
			// recently pushed, is taken. An empty pool returns null.
			thisObject = pooledObjects.Find(a => string.Equals(a.name, cacheKey));
			if (thisObject != null)
			{
				pooledObjects.Remove(thisObject);
			}
			else
			{
				thisObject = pooledObjects[pooledObjects.Count - 1];
				pooledObjects.RemoveAt(pooledObjects.Count - 1);
			}
		}

		return thisObject;
	}

	public void Shrink(object sender)
	{
		// Does nothing when there is no "NPC" pool or when this is the "NPC" pool itself.
		var npcPool = ObjectPoolingManager.Instance.GetObjectPool("NPC");
		if (npcPool == null || npcPool == this)
			return;
		npcPool.pooledObjects.AddRange(pooledObjects);
		for (int i = 0; i < pooledObjects.Count; i++)
		{
			pooledObjects[i].gameObject.transform.SetParent(
				ObjectPoolingManager.Instance.GetObjectPool("NPC").poolRoot.transform);
		}
		pooledObjects.Clear();

		_disposer.Dispose();
		ObjectPoolingManager.Instance.RemoveObjectPool(poolName);
	}

	public void PushToObjectPool(string cachekey, GameObject obj)
	{
		// Passing true keeps the object's world position while reparenting it under the pool root.
		obj.transform.SetParent(poolRoot.transform, true);
		obj.SetActive(false);
		pooledObjects.Add(obj);
	}
	
	
}
