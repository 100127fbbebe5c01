using UnityEngine;

/// <summary>
/// Has no behaviour; Update runs each frame and does nothing.
/// </summary>
public class csAnimationPlay : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
	}
}
