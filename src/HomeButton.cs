/*
 * Hides this button while the saved LastLevel is 4 or lower.
 */
using UnityEngine;
public class HomeButton : MonoBehaviour {
   
    void Start () {
		if(PlayerPrefs.GetInt("LastLevel") <= 4)
        {
            gameObject.SetActive(false);
        }
	}
}
