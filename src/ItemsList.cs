/*
 * Pairs the i-th child of targetsContainer with the i-th child of itemsContainer in the static
 * items array, and gives each item's Draggable that target.
 */
using UnityEngine;

public class ItemsList : MonoBehaviour
{
    static public OrderItem[] items;
    public Transform targetsContainer, itemsContainer;

    void Awake()
    {
        items = new OrderItem[targetsContainer.childCount];

        // Pairing follows child order, so itemsContainer needs at least as many children as
        // targetsContainer, each with a Draggable.
        for (int i = 0; i < targetsContainer.childCount; i++)
        {
            items[i] = new OrderItem();
            items[i].target = targetsContainer.GetChild(i).gameObject;
            items[i].item = itemsContainer.GetChild(i).gameObject;

            items[i].item.GetComponent<Draggable>().target = targetsContainer.GetChild(i).gameObject;
        }
    }
    
}
