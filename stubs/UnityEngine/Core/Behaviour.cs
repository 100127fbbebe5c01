// Stand-in for Unity's Behaviour: a component that can be enabled and disabled, with OnEnable and OnDisable.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool isEnabled = true;
        internal bool awoken;
        internal bool enableNotified;
        internal bool started;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                if (awoken && gameObject.activeInHierarchy)
                {
                    if (value)
                        Engine.NotifyEnable(this);
                    else
                        Engine.NotifyDisable(this);
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return isEnabled && gameObject.activeInHierarchy; }
        }
    }
}
