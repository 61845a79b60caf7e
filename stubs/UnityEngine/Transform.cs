// Stand-in for UnityEngine.Transform and RectTransform: position, scale, Euler rotation and the
// parent/child hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 position { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        internal Vector3 rotation;

        /// <summary>The rotation in degrees, each axis within [0, 360), as Unity reports it.</summary>
        public Vector3 eulerAngles => new Vector3(Wrap(rotation.x), Wrap(rotation.y), Wrap(rotation.z));

        public Transform parent => parentTransform;

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Compares only the names of direct children, whereas Unity's Transform.Find also takes a
        /// slash-separated path to deeper descendants.
        /// </summary>
        public Transform Find(string childName)
        {
            return children.Find(c => c.gameObject.name == childName);
        }

        public void SetParent(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (newParent != null && newParent.gameObject.isPrefab)
            {
                EngineHost.MakePrefab(gameObject);
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = new Vector3(rotation.x + xAngle, rotation.y + yAngle, rotation.z + zAngle);
        }

        private static float Wrap(float angle)
        {
            angle %= 360f;
            return angle < 0 ? angle + 360f : angle;
        }
    }

    public sealed class RectTransform : Transform
    {
    }
}
