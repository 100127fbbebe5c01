// Stand-in for Unity's IEventSystemHandler: the marker of every event-system handler interface.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }
}
