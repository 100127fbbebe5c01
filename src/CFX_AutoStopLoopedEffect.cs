/*
 * Stops a looping particle effect effectDuration seconds after each enable, and also halts any
 * CFX_Demo_Translate on the same object.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
	// Changes the duration of the effect
	public float effectDuration=2.5f;
	
	private float d;

	void OnEnable() {
		d = effectDuration;
	}

	void Update () {

		// The stop runs once, on the frame the countdown crosses zero; OnEnable restarts the
		// countdown.
		if (d > 0)
		{
			d -= Time.deltaTime;
			if (d <= 0) {
				this.GetComponent<ParticleSystem>().Stop(true);
				var DemoTranslate = gameObject.GetComponent<CFX_Demo_Translate>();
				if (DemoTranslate!=null) DemoTranslate.enabled = false;
			}
		}
	}

}
