// Stand-ins for the engine components the scripts touch: Animator, CanvasGroup and Light keep what
// is set on them.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string stateName;

        public bool IsName(string name)
        {
            return stateName == name;
        }
    }

    public class Animator : Behaviour
    {
        private string state;

        public void Play(string stateName)
        {
            state = stateName;
        }

        /// <summary>
        /// Ignores the layer index and reflects Play at once; Unity reports the new state only
        /// after the animator updates.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { stateName = state };
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] private float m_Alpha = 1f;

        public float alpha
        {
            get => m_Alpha;
            set => m_Alpha = value;
        }
    }

    public sealed class Light : Behaviour
    {
        [SerializeField] private float m_Intensity = 1f;

        public float intensity
        {
            get => m_Intensity;
            set => m_Intensity = value;
        }
    }

    public class RectOffset
    {
        public int top { get; set; }
        public int bottom { get; set; }
    }
}
