/*
 * Spawns the prefab as a child at this object's position in Start. When DeadTime is positive, each
 * frame schedules the current instance for destruction after DeadTime seconds, and spawns a
 * replacement child once that instance is gone.
 */
using UnityEngine;

public class csPrefebMake : MonoBehaviour {

	public Transform MakePrefeb;

	private Transform _MakePrefeb;

	public float DeadTime = 0.0f; 
	// Use this for initialization
	void Start () {
	
		_MakePrefeb = Instantiate(MakePrefeb, transform.position, Quaternion.identity);
		_MakePrefeb.transform.parent = transform;
	}
	
	// Update is called once per frame
	void Update () {

		// A DeadTime of zero or less keeps the first instance forever.
		if (DeadTime <= 0.0f)
						return;

		if(_MakePrefeb) {
			Destroy(_MakePrefeb.gameObject, DeadTime);
		}else {
			if(!_MakePrefeb) {
				_MakePrefeb = Instantiate(MakePrefeb, transform.position, Quaternion.identity);
				_MakePrefeb.transform.parent = transform;
			}
		}
	
	}
}
