/*
 * Pairs an item with its target so both can be set in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class OrderItem
{
    public GameObject item, target;
}
