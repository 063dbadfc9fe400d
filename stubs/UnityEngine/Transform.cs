// Stand-in for Unity's Transform and RectTransform: a parent/child hierarchy with local
// position, rotation and scale, and world values derived through the parent chain.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Transform parentTransform;
        internal Vector3 localPositionValue;
        internal Quaternion localRotationValue = Quaternion.identity;
        internal Vector3 localScaleValue = new Vector3(1f, 1f, 1f);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                // World position and rotation are kept across the change, but world scale is not,
                // which Unity also keeps.
                position = worldPosition;
                rotation = worldRotation;
                Host.ParentChanged(gameObject);
            }
        }

        public int childCount { get { return children.Count; } }

        /// <summary>An index past the last child adds blank children up to it (the layout a scene would hold), each at its own spot.</summary>
        public Transform GetChild(int index)
        {
            // Unity throws for an index past the last child instead of adding blanks.
            while (children.Count <= index)
            {
                string blankName = children.Count.ToString();
                GameObject blank = gameObject.inScene ? new GameObject(blankName) : Host.BuildPrefab(() => new GameObject(blankName));
                blank.transform.parentTransform = this;
                children.Add(blank.transform);
                Host.PlaceBlank(blank);
                Host.ParentChanged(blank);
            }
            return children[index];
        }

        public bool IsChildOf(Transform parent)
        {
            for (Transform t = this; t != null; t = t.parentTransform)
                if (t == parent) return true;
            return false;
        }

        public void SetAsLastSibling()
        {
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Add(this);
        }

        public void Translate(Vector3 translation)
        {
            position = position + Quaternion.Rotate(rotation, translation);
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = Quaternion.Multiply(localRotation, Quaternion.Euler(eulers.x, eulers.y, eulers.z));
        }

        public Vector3 localPosition
        {
            get { return localPositionValue; }
            set { localPositionValue = value; }
        }

        public Quaternion localRotation
        {
            get { return localRotationValue; }
            set { localRotationValue = value; }
        }

        public Vector3 localScale
        {
            get { return localScaleValue; }
            set { localScaleValue = value; }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPositionValue : parentTransform.TransformPoint(localPositionValue); }
            set { localPositionValue = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        internal Quaternion rotation
        {
            get { return parentTransform == null ? localRotationValue : Quaternion.Multiply(parentTransform.rotation, localRotationValue); }
            set { localRotationValue = parentTransform == null ? value : Quaternion.Multiply(Quaternion.Inverse(parentTransform.rotation), value); }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        internal Vector3 TransformPoint(Vector3 point)
        {
            Vector3 inParent = localPositionValue + Quaternion.Rotate(localRotationValue, Vector3.Scale(localScaleValue, point));
            return parentTransform == null ? inParent : parentTransform.TransformPoint(inParent);
        }

        internal Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 inParent = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
            Vector3 unrotated = Quaternion.Rotate(Quaternion.Inverse(localRotationValue), inParent - localPositionValue);
            return new Vector3(Divide(unrotated.x, localScaleValue.x), Divide(unrotated.y, localScaleValue.y), Divide(unrotated.z, localScaleValue.z));
        }

        static float Divide(float value, float scale)
        {
            return scale == 0f ? 0f : value / scale;
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 offsetMax { get; set; }
        public Vector2 offsetMin { get; set; }
    }
}
