using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps up to five separate pools of copies of five prefabs so other scripts can reuse objects
/// instead of creating new ones. Awake publishes the instance in the static current field. Start
/// then fills each pool whose prefab is set with pooledAmountTypeN disabled copies. Each
/// GetPooledObjectTypeN getter returns the first copy not active in the hierarchy. If every copy is
/// in use and willGrow is true, it instantiates one more and adds it, otherwise it returns null.
/// Callers activate the object they get and deactivate it to hand it back.
/// </summary>
public class ObjectPoolerScript : MonoBehaviour {
    /// <summary>
    /// Set in Awake, which runs before any Start, so other scripts can reach the pool from their
    /// Start.
    /// </summary>
    public static ObjectPoolerScript current;
	public GameObject pooledObjectType1;
	public GameObject pooledObjectType2;
	public GameObject pooledObjectType3;
	public GameObject pooledObjectType4;
	public GameObject pooledObjectType5;
	/// <summary>
	/// Each list is created in Start only when its prefab is set; for an unset prefab it stays null
	/// and that type's getter cannot be used.
	/// </summary>
	List<GameObject> pooledObjectsType1;
	List<GameObject> pooledObjectsType2;
	List<GameObject> pooledObjectsType3;
	List<GameObject> pooledObjectsType4;
	List<GameObject> pooledObjectsType5;
	/// <summary>
	/// Starting copy counts per type; type 1 begins with 20 disabled copies.
	/// </summary>
	public int pooledAmountType1=20;
	public int pooledAmountType2=5;
	public int pooledAmountType3=1;
	public int pooledAmountType4=10;
	public int pooledAmountType5=10;
	/// <summary>
	/// One switch shared by all five pools.
	/// </summary>
	public bool willGrow = true;
	void Awake()
	{
		current = this;
	}
	// Use this for initialization
	void Start () {
		//Initalising the objects of type 1
		if (pooledObjectType1!=null)
		{
			pooledObjectsType1 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType1; i++)
			{
				GameObject obj = (GameObject)Instantiate(pooledObjectType1);
				// Disabled copies are what the getters treat as free.
				obj.SetActive(false);
				pooledObjectsType1.Add(obj);
			}
		}
		//Initalising the objects of type 2
		if (pooledObjectType2!=null)
		{
			pooledObjectsType2 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType2; i++)
			{
				GameObject obj = (GameObject)Instantiate(pooledObjectType2);
				obj.SetActive(false);
				pooledObjectsType2.Add(obj);
			}
		}
		//Initalising the objects of type 3
		if (pooledObjectType3!=null)
		{
			pooledObjectsType3 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType3; i++)
			{
				GameObject obj = (GameObject)Instantiate(pooledObjectType3);
				obj.SetActive(false);
				pooledObjectsType3.Add(obj);
			}
		}
		//Initalising the objects of type 4
		if (pooledObjectType4!=null)
		{
			pooledObjectsType4 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType4; i++)
			{
				GameObject obj = (GameObject)Instantiate(pooledObjectType4);
				obj.SetActive(false);
				pooledObjectsType4.Add(obj);
			}
		}
		//Initalising the objects of type 5
		if (pooledObjectType5!=null)
		{
			pooledObjectsType5 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType5; i++)
			{
				GameObject obj = (GameObject)Instantiate(pooledObjectType5);
				obj.SetActive(false);
				pooledObjectsType5.Add(obj);
			}
		}
	}
	//getting the object type 1 through this method
	public GameObject GetPooledObjectType1()
	{
		for (int i = 0; i< pooledObjectsType1.Count; i++)
		{
			// A copy counts as free while it is not active in the hierarchy.
			if(!pooledObjectsType1[i].activeInHierarchy)
			{
				return pooledObjectsType1[i];
			}
		}
		// When all 20 type-1 copies are active, the next call creates a 21st, and the list stays
		// that size.
		if (willGrow)
		{
			// The new copy is added and returned as instantiated, without being disabled first.
			GameObject obj = (GameObject)Instantiate(pooledObjectType1);
			pooledObjectsType1.Add(obj);
			return obj;
		}
		return null;
	}
	//getting the object type 2 through this method
	public GameObject GetPooledObjectType2()
	{
		// Same search-then-grow logic as type 1, over the type-2 list.
		for (int i = 0; i< pooledObjectsType2.Count; i++)
		{
			if(!pooledObjectsType2[i].activeInHierarchy)
			{
				return pooledObjectsType2[i];
			}
		}
		if (willGrow)
		{
			GameObject obj = (GameObject)Instantiate(pooledObjectType2);
			pooledObjectsType2.Add(obj);
			return obj;
		}
		return null;
	}	
	//getting the object type 3 through this method
	public GameObject GetPooledObjectType3()
	{
		// Same logic over the type-3 list, which starts with a single copy.
		for (int i = 0; i< pooledObjectsType3.Count; i++)
		{
			if(!pooledObjectsType3[i].activeInHierarchy)
			{
				return pooledObjectsType3[i];
			}
		}
		if (willGrow)
		{
			GameObject obj = (GameObject)Instantiate(pooledObjectType3);
			pooledObjectsType3.Add(obj);
			return obj;
		}
		return null;
	}
	//getting the object type 4 through this method
	public GameObject GetPooledObjectType4()
	{
		// Same logic over the type-4 list.
		for (int i = 0; i< pooledObjectsType4.Count; i++)
		{
			if(!pooledObjectsType4[i].activeInHierarchy)
			{
				return pooledObjectsType4[i];
			}
		}
		if (willGrow)
		{
			GameObject obj = (GameObject)Instantiate(pooledObjectType4);
			pooledObjectsType4.Add(obj);
			return obj;
		}
		return null;
	}
	//getting the object type 5 through this method
	public GameObject GetPooledObjectType5()
	{
		// Same logic over the type-5 list.
		for (int i = 0; i< pooledObjectsType5.Count; i++)
		{
			if(!pooledObjectsType5[i].activeInHierarchy)
			{
				return pooledObjectsType5[i];
			}
		}
		if (willGrow)
		{
			GameObject obj = (GameObject)Instantiate(pooledObjectType5);
			pooledObjectsType5.Add(obj);
			return obj;
		}
		return null;
	}
}
