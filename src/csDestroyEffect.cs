using UnityEngine;

public class csDestroyEffect : MonoBehaviour {

	
	
	// Update is called once per frame
	void Update () {
		// Uses the same keys that spawn the demo's next effect, so each spawn removes the previous
		// one.
		if(Input.GetKeyDown(KeyCode.X) || Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.C))
		Destroy(gameObject);
	}
}
