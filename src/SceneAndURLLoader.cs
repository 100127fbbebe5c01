/*
 * Turns off the child pause menu before loading a scene by name, and opens URLs through
 * Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneAndURLLoader : MonoBehaviour
{
	private PauseMenu m_PauseMenu;

	void Awake ()
	{
		m_PauseMenu = GetComponentInChildren<PauseMenu> ();
	}

	public void SceneLoad (string sceneName)
	{
		m_PauseMenu.MenuOff ();
		SceneManager.LoadScene (sceneName);
	}

	public void LoadURL (string url)
	{
		Application.OpenURL (url);    
	}
}
