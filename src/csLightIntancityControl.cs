/*
 * After Delay seconds, lowers the light's intensity by Down per second and clamps it at zero.
 */
using UnityEngine;

public class csLightIntancityControl : MonoBehaviour {

	public Light _light;

	public float Delay = 0.5f;
	public float Down = 1.0f;

	private float _time = 0;

	// Update is called once per frame
	void Update () {

		_time += Time.deltaTime;

		if (_time > Delay) {
			if (_light.intensity > 0) {
				_light.intensity -= Time.deltaTime * Down;	
			}
			if (_light.intensity <= 0) {
				_light.intensity = 0;
			}
		}
	}
}
