// Stand-in for Unity's IPointerClickHandler: a component told of a pointer click on it (the host calls OnPointerClick).
namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
