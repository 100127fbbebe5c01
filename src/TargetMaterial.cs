/*
 * On enable, saves the renderer's original materials once and puts fadeMaterial in every slot.
 * SetMaterial puts the saved originals back.
 */
using UnityEngine;

public class TargetMaterial : MonoBehaviour
{
    public Material fadeMaterial;

    Renderer renderer;
    Material[] mats;

    private void OnEnable()
    {
        renderer = GetComponent<Renderer>();
        // Saved only the first time, so enabling again does not store the fade set as the
        // original.
        if (mats == null)
            mats = renderer.materials;

        Material[] fadeMats = new Material[mats.Length];
        for (int i = 0; i < mats.Length; i++)
        {
            fadeMats[i] = fadeMaterial;
        }
        renderer.materials = fadeMats;
    }

    public void SetMaterial()
    {
        renderer.materials = mats;
    }
}
