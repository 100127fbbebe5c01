/*
 * Disables itself unless the saved didWatchPromo flag equals 1; otherwise it registers itself as
 * the static Instance and takes its items array from ItemsList on start.
 */
using UnityEngine;

public class OrderManager : MonoBehaviour
{
    public static OrderManager Instance;
    public OrderItem[] items;
    private int index = -1;

    void Awake()
    {
        if(PlayerPrefs.GetInt("didWatchPromo", 0) !=1)
        {
            // A disabled component gets no further Unity callbacks such as Update.
            this.enabled = false;
            return;
        }
            Instance = this;
    }

    void Start()
    {
        if (PlayerPrefs.GetInt("didWatchPromo", 0) != 1)
        {
            this.enabled = false;
            return;
        }
        items = ItemsList.items;
    }

}
