// Stand-in for Cartoon FX's CFX_Demo_Translate: the demo scenes' mover, moving its object along a direction at a speed each frame.
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour
{
	public float speed = 1f;
	public Vector3 direction = Vector3.forward;

	void Update()
	{
		transform.position = transform.position + direction * (speed * Time.deltaTime);
	}
}
