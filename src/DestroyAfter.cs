/*
 * Destroys its object after destroyTime seconds, or after the "NeededPointsAnimation" clip length
 * when an Animation exists.
 */
using UnityEngine;

public class DestroyAfter : MonoBehaviour {

	[SerializeField]
	float destroyTime = 2.5f;
	// Use this for initialization
	void Start () {
        if(GetComponent<Animation>() != null)
        {
            destroyTime = GetComponent<Animation>().GetClip("NeededPointsAnimation").length;
        }
        Destroy(gameObject, destroyTime);
    }
}
