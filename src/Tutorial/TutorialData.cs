using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Tutorial
{
    /// <summary>
    /// What the tutorial's parts act on: the scroll views whose input a part may hold back.
    /// </summary>
    public class TutorialData : MonoBehaviour
    {
        [SerializeField] private List<ScrollRect> scrolls;

        public void DisableScrollsInput()
        {
            scrolls.ForEach(scroll => scroll.enabled = false);
        }

        public void EnableScrollsInput()
        {
            scrolls.ForEach(scroll => scroll.enabled = true);
        }
    }
}
