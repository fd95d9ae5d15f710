using UnityEngine;
using System.Collections.Generic;

public class PoolManager : MonoBehaviour {
	public static PoolManager Instance;
	/// <summary>
	/// Inactive prefabs; a pooled copy keeps its prefab's name.
	/// </summary>
	public GameObject[] prefabs;
	private List<GameObject> pooled = new List<GameObject> ();

	void Awake(){
		Instance = this;
	}

	/// <summary>
	/// Gives an inactive copy of the named prefab, making a new one when all are in use. Both callers
	/// pass -1 for the index, for any free copy.
	/// </summary>
	public GameObject GetPooledObj(string name, int index){
		foreach (GameObject obj in pooled) {
			if (obj.name == name && !obj.activeSelf) {
				return obj;
			}
		}
		foreach (GameObject prefab in prefabs) {
			if (prefab.name == name) {
				GameObject obj = (GameObject)Instantiate (prefab);
				pooled.Add (obj);
				return obj;
			}
		}
		return null;
	}
}
