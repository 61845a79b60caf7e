// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour. The host finds the lifecycle
// methods (Awake, OnEnable, Start, Update, OnDisable, OnDestroy, ...) by name, as Unity does.
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        /// <summary>
        /// Still gives the object after the component is destroyed; Unity throws
        /// MissingReferenceException there.
        /// </summary>
        public GameObject gameObject => owner;

        public Transform transform => owner.transform;

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return owner.GetComponentInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        [SerializeField] private bool m_Enabled = true;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value)
                {
                    return;
                }
                m_Enabled = value;
                if (this is MonoBehaviour mb && owner != null && owner.activeInHierarchy && !owner.isPrefab)
                {
                    EngineHost.Call(mb, value ? "OnEnable" : "OnDisable");
                }
            }
        }

        public bool isActiveAndEnabled => m_Enabled && owner != null && owner.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineHost.StartCoroutine(this, routine);
        }
    }
}
