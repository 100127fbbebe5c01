/*
 * Menu-creatable asset storing a gradient, a size of 16 by default, and two flags.
 */
using UnityEngine;

[CreateAssetMenu()]
public class RampAsset : ScriptableObject
{
    public bool up = false;
    public Gradient gradient = new Gradient();
    public int size = 16;
    public bool overwriteExisting = true;
}
