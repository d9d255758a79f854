// Working replacement for EZ Object Pools: a pool keeps inactive clones of a template and hands
// out a free one, placed and activated, growing only when autoResize is set.
using System.Collections.Generic;
using UnityEngine;

namespace EZObjectPools
{
	public class EZObjectPool : MonoBehaviour
	{
		GameObject template;
		int poolSize;
		bool autoResize;
		/// <summary>Every clone this pool made, active or not.</summary>
		public List<GameObject> ObjectList = new List<GameObject>();

		/// <summary>Makes a new pool object named poolName. Clones are made now when
		/// instantiateImmediate is set, else on demand; pools are not shared here.</summary>
		public static EZObjectPool CreateObjectPool(GameObject template, string poolName, int size, bool autoResize, bool instantiateImmediate, bool shared)
		{
			EZObjectPool pool = new GameObject(poolName).AddComponent<EZObjectPool>();
			pool.template = template;
			pool.poolSize = size;
			pool.autoResize = autoResize;
			if (instantiateImmediate)
			{
				while (pool.ObjectList.Count < size)
					pool.AddObject();
			}
			return pool;
		}

		GameObject AddObject()
		{
			GameObject obj = (GameObject)Object.Instantiate(template);
			obj.SetActive(false);
			ObjectList.Add(obj);
			return obj;
		}

		public bool TryGetNextObject(Vector3 position, Quaternion rotation)
		{
			ObjectList.RemoveAll(o => o == null);
			GameObject obj = ObjectList.Find(o => !o.activeSelf);
			if (obj == null)
			{
				if (!autoResize && ObjectList.Count >= poolSize)
					return false;
				obj = AddObject();
			}
			obj.transform.position = position;
			obj.transform.rotation = rotation;
			obj.SetActive(true);
			return true;
		}
	}
}
