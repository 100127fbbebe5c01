// Stand-in for Unity's Transform: a hierarchy whose local and world position, rotation and scale stay consistent.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 ownPosition;
        Quaternion ownRotation = Quaternion.identity;
        Vector3 ownScale = Vector3.one;

        internal Transform()
        {
        }

        public Vector3 localPosition
        {
            get { return ownPosition; }
            set { ownPosition = value; }
        }

        public Quaternion localRotation
        {
            get { return ownRotation; }
            set { ownRotation = value; }
        }

        public Vector3 localScale
        {
            get { return ownScale; }
            set { ownScale = value; }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? ownPosition : parentTransform.TransformPoint(ownPosition); }
            set { ownPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? ownRotation : parentTransform.rotation * ownRotation; }
            set { ownRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? ownScale : Vector3.Scale(parentTransform.lossyScale, ownScale); }
        }

        public Vector3 localEulerAngles
        {
            get { return ownRotation.eulerAngles; }
            set { ownRotation = Quaternion.Euler(value); }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        public Vector3 right
        {
            get { return rotation * Vector3.right; }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 inParent = ownPosition + ownRotation * Vector3.Scale(ownScale, point);
            return parentTransform == null ? inParent : parentTransform.TransformPoint(inParent);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 inParent = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
            Vector3 unrotated = Quaternion.Inverse(ownRotation) * (inParent - ownPosition);
            return new Vector3(unrotated.x / ownScale.x, unrotated.y / ownScale.y, unrotated.z / ownScale.z);
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get { return parentTransform == null ? this : parentTransform.root; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (ReferenceEquals(newParent, parentTransform))
                return;
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            var before = Engine.ActiveStates(gameObject);
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                Vector3 parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
                ownScale = new Vector3(worldScale.x / parentScale.x, worldScale.y / parentScale.y, worldScale.z / parentScale.z);
            }
            Engine.ApplyActivation(before);
        }

        /// <summary>Takes the place of another transform: its values, parent and children.</summary>
        internal void TakeOver(Transform old)
        {
            ownPosition = old.ownPosition;
            ownRotation = old.ownRotation;
            ownScale = old.ownScale;
            parentTransform = old.parentTransform;
            if (parentTransform != null)
                parentTransform.children[parentTransform.children.IndexOf(old)] = this;
            foreach (Transform child in old.children)
            {
                child.parentTransform = this;
                children.Add(child);
            }
            old.children.Clear();
        }

        public void SetSiblingIndex(int index)
        {
            if (parentTransform == null)
                return;
            parentTransform.children.Remove(this);
            parentTransform.children.Insert(Mathf.Clamp(index, 0, parentTransform.children.Count), this);
        }

        public void SetAsFirstSibling()
        {
            SetSiblingIndex(0);
        }

        public Transform Find(string name)
        {
            return children.Find(child => child.name == name);
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direction = worldPosition - position;
            if (direction != Vector3.zero)
                rotation = Quaternion.LookRotation(direction, Vector3.up);
        }

        public void Rotate(Vector3 eulers)
        {
            ownRotation = ownRotation * Quaternion.Euler(eulers);
        }
    }
}
