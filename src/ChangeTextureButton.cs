/*
 * Replaces the dog renderer's material with the assigned material whose kind matches a word found
 * in the current material's name. Start hooks this to the button's click.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeTextureButton : MonoBehaviour
{
    public Material diffuse, dirt, water, shampoo;
    public Renderer dogRenderer;

    // Use this for initialization
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(ChangeTextureToThis);
    }

    public void ChangeTextureToThis()
    {
        // Contains is used rather than equality, so names with a suffix such as " (Instance)"
        // still match; a name containing none of the four words leaves the material unchanged.
        string mat = dogRenderer.material.name;
        if (mat.Contains("Diffuse"))
        {

            dogRenderer.material = diffuse;

        }
        else if (mat.Contains("Water"))
        {
            dogRenderer.material = water;
        }
        else if (mat.Contains("Shampoo"))
        {
            dogRenderer.material = shampoo;
        }
        else if (mat.Contains("Dirt"))
        {
            dogRenderer.material = dirt;
        }
    }
}
