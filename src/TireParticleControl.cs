/*
 * At start, loads the prefab named psPrefabName from Resources. It puts one instance at the local
 * origin of each object tagged backWheel, parented so it moves with that wheel.
 */
using UnityEngine;

public class TireParticleControl : MonoBehaviour
{
	public string psPrefabName=string.Empty;

	void Start ()
	{
		GameObject go = (GameObject)Resources.Load (psPrefabName);
		GameObject[] backWheels = GameObject.FindGameObjectsWithTag ("backWheel");
		
		foreach (GameObject g in backWheels) {
			GameObject ps = (GameObject)GameObject.Instantiate(go);
			ps.transform.parent=g.transform;
			ps.transform.localPosition=Vector3.zero;
		}
	}

}
