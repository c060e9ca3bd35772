using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes Count inactive copies of Prefab when it wakes and lends out the ones not in use.
/// </summary>
public class PoolManager : MonoBehaviour
{
	public GameObject Prefab;
	public int Count = 10;
	List<GameObject> pool = new List<GameObject>();

	void Awake()
	{
		for (int i = 0; i < Count; i++)
		{
			GameObject obj = Instantiate(Prefab);
			obj.SetActive(false);
			pool.Add(obj);
		}
	}

	/// <summary>
	/// Activates and returns an object that is not in use, or null when all are.
	/// </summary>
	public GameObject GetPoolObject()
	{
		foreach (GameObject obj in pool)
		{
			if (!obj.activeSelf)
			{
				obj.SetActive(true);
				return obj;
			}
		}
		return null;
	}
}
