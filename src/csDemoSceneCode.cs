/*
 * Lets the user browse effect prefabs from the keyboard. Z and X move the selected index back or
 * forward and wrap at either end, C replays the current effect, and every frame the label shows
 * the 1-based number and name. EffectNames and Effect are indexed in parallel. An effect whose
 * name appears in Effect2Names spawns at height 0.2; any other spawns at height 5.
 */
using UnityEngine;

public class csDemoSceneCode : MonoBehaviour {


	public string[] EffectNames;
	public string[] Effect2Names;

	public Transform[] Effect;

	public GUIText Text1;

	int i;
	int a;
	void Start () {
	Instantiate (Effect [i], new Vector3 (0, 5, 0), Quaternion.identity);
	}
	// Update is called once per frame
	void Update () {

		Text1.text = (i + 1) + ":" + EffectNames[i];
		if(Input.GetKeyDown(KeyCode.Z)) {

			if(i <= 0) {
				// Example: with 5 effects, pressing Z at index 0 selects index 4.
				i = Effect.Length - 1;
			}else {
				i--;
			}
			a = 0;
			while(a < Effect2Names.Length) {
				if(EffectNames[i]==Effect2Names[a]) {
					Instantiate (Effect [i], new Vector3 (0, 0.2f, 0), Quaternion.identity);
					break;
				}
				a++;
			}
			// After the loop, a equals Effect2Names.Length only when no name matched, so this
			// branch is the height-5 fallback; the extra increment doesn't matter because a is
			// reset before it is used again.
			if(a++==Effect2Names.Length) {
				Instantiate (Effect [i], new Vector3 (0, 5, 0), Quaternion.identity);
			}
		}

		
		if(Input.GetKeyDown(KeyCode.X)) {
			if(i < Effect.Length - 1) {
				i++;
			}else {
				i = 0;
			}
			a = 0;
			while(a < Effect2Names.Length) {
				if(EffectNames[i]==Effect2Names[a]) {
				Instantiate (Effect [i], new Vector3 (0, 0.2f, 0), Quaternion.identity);
					break;
				}
				a++;
			}
			if(a++==Effect2Names.Length) {
				Instantiate (Effect [i], new Vector3 (0, 5, 0), Quaternion.identity);
			}
		}
		if(Input.GetKeyDown(KeyCode.C)) {
	
			a = 0;
			while(a < Effect2Names.Length) {

				if(EffectNames[i]==Effect2Names[a]) {
					Instantiate (Effect [i], new Vector3 (0, 0.2f, 0), Quaternion.identity);
					break;
				}
				a++;
			}
			if(a++==Effect2Names.Length) {
				Instantiate (Effect [i], new Vector3 (0, 5, 0), Quaternion.identity);
			}
		}
	}
}
