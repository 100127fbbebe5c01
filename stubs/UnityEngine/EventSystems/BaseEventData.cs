// Stand-in for Unity's BaseEventData: the base of the data an event-system event carries.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }
}
