// Stand-in for Unity's UnityEvent: a list of listeners called in order by Invoke.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        /// <summary>Calls the listeners present when it starts; changes made by a listener apply from the next Invoke.</summary>
        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }

        internal void CopyListenersTo(UnityEvent other)
        {
            other.listeners.AddRange(listeners);
        }
    }
}
