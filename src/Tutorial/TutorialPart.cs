using System;
using UnityEngine;

namespace Tutorial
{
    /// <summary>
    /// A part of the tutorial. The controller begins it with the tutorial's data; the part calls
    /// OnComplete when it is done.
    /// </summary>
    public abstract class TutorialPart : MonoBehaviour
    {
        protected TutorialData data;

        private Action onComplete;

        public void Begin(TutorialData data, Action onComplete)
        {
            this.data = data;
            this.onComplete = onComplete;
            StartPart();
        }

        protected abstract void StartPart();

        protected abstract void SkipPart();

        protected void OnComplete()
        {
            onComplete?.Invoke();
        }
    }
}
