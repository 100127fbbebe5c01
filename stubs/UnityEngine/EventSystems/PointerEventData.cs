// Stand-in for Unity's PointerEventData: the data of a pointer event (src/ reads none of it).
namespace UnityEngine.EventSystems
{
    public class PointerEventData : BaseEventData
    {
    }
}
