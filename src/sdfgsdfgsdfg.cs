using UnityEngine;

/// <summary>
/// Holds no state and both lifecycle methods are empty.
/// </summary>
public class sdfgsdfgsdfg : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
