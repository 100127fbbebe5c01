// Stand-in for Unity UI's Button: a Selectable whose click (OnPointerClick, when active, enabled and interactable) invokes onClick.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
            set { m_OnClick = value; }
        }

        /// <summary>A pointer click: ignored on an inactive, disabled or non-interactable button.</summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!isActiveAndEnabled || !interactable)
                return;
            m_OnClick.Invoke();
        }

        /// <summary>A copied button gets its own list holding the original's listeners.</summary>
        internal override void OnCloned()
        {
            base.OnCloned();
            var copy = new ButtonClickedEvent();
            m_OnClick.CopyListenersTo(copy);
            m_OnClick = copy;
        }
    }
}
