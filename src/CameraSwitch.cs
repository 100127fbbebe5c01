/*
 * Keeps exactly one object from the list active, moves to the next one on request, and shows the
 * active object's name in a label.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSwitch : MonoBehaviour {
	public GameObject[] objects;
	public Text text;

	int m_CurrentActiveObject;

	void OnEnable ()
	{
		text.text = objects[m_CurrentActiveObject].name;
	}

	public void NextCamera ()
	{
		// With 3 objects, index 2 wraps around to 0.
		int nextactiveObject = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;
		
		for (int i = 0; i < objects.Length; i++)
		{
			objects[i].SetActive (i == nextactiveObject);
		}

		m_CurrentActiveObject = nextactiveObject;
		text.text = objects[m_CurrentActiveObject].name;
	}
}
