/*
 * While hovered with the menshafa tool, lowers the material alpha by 0.1 each frame and destroys
 * the object once alpha is 0.1 or less. If it is its parent's last child, it first advances
 * DishDrag to its next target.
 */
using UnityEngine;

public class WaterClean : MonoBehaviour
{
    void OnMouseOver()
    {
        Debug.Log(KitchenManager.CurrentTool);
        if (KitchenManager.CurrentTool == Tool.menshafa)
        {
            var renderer = GetComponent<Renderer>();
            renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, renderer.material.color.a - 0.1f);
            if (renderer.material.color.a <= 0.1f)
            {
                if(transform.parent.childCount == 1)
                {
                    GetComponentInParent<DishDrag>().SetNextTarget();
                }
                Destroy(this.gameObject);
            }
        }
    }
}
