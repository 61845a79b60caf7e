using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tutorial
{
    /// <summary>
    /// Runs the tutorial's parts in order, from the one the player reached: each starts when the one
    /// before completes.
    /// </summary>
    public class TutorialController : MonoBehaviour
    {
        private const string CURRENT_PART_KEY = "Tutorial.CurrentPart";

        [SerializeField] private TutorialData data;
        [SerializeField] private List<TutorialPart> parts;

        public DateTime CurrentPartStartTime { get; private set; }

        private void Start()
        {
            StartPart(PlayerPrefs.GetInt(CURRENT_PART_KEY, 0));
        }

        public void ResetCurrentPartStartTime()
        {
            CurrentPartStartTime = DateTime.UtcNow;
        }

        private void StartPart(int index)
        {
            PlayerPrefs.SetInt(CURRENT_PART_KEY, index);
            if (index >= parts.Count)
            {
                return;
            }
            ResetCurrentPartStartTime();
            parts[index].Begin(data, () => StartPart(index + 1));
        }
    }
}
