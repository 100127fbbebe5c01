using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class LevelReset : MonoBehaviour, IPointerClickHandler {
	 //Have to include this as we are implementing the IPointerClickHandler interface
    public void OnPointerClick(PointerEventData data)
	{
		// GetSceneAt(0) is the first currently loaded scene, not build index 0.
		SceneManager.LoadScene (SceneManager.GetSceneAt (0).name);
	}

	void Update () {
		
	}
}
