using UnityEngine;

public class GuideItem : MonoBehaviour
{
    private Vector3 startPos, endPos;
    private float range = 0.19f;
    // Start is called before the first frame update
    void Start()
    {
        // The base is the world position at Start, so moving the object afterwards does not move
        // it.
        startPos = transform.position;
        endPos = transform.position + Vector3.up * range;
    }

    // Update is called once per frame
    void Update()
    {
        // PingPong(Time.time * 2, 1) rises for 0.5 s and falls for 0.5 s, bobbing 0.19 units.
        transform.position = Vector3.Lerp(startPos, endPos, Mathf.PingPong(Time.time * 2, 1));
    }
}
