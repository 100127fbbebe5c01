using UnityEngine;

public class CleanPanelDisActivate : MonoBehaviour {

    // Update is called once per frame
    void Update () {
		// Checks every frame. Once the panel is inactive, Update stops too.
		if(CleanGameManager.Instance.isClean)
        {
            gameObject.SetActive(false);
        }
	}
}
