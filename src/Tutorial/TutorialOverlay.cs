using System;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Tutorial
{
    /// <summary>
    /// The overlay that tells a tutorial story, with an OK button that closes it.
    /// </summary>
    public class TutorialOverlay : Singleton<TutorialOverlay>
    {
        [SerializeField] private GameObject holder;
        [SerializeField] private TextMeshProUGUI storyText;

        private Action onOk;

        /// <summary>
        /// Shows the story's text; onOk runs when OK is pressed. The arrow, when given, shows only
        /// while there is a button to point at.
        /// </summary>
        public void ActivateTutorialForButton(Button button, Action onOk, TutorialStory story, GameObject arrow)
        {
            this.onOk = onOk;
            storyText.text = LocalizationManager.GetTranslation("Tutorial_" + story);
            if (arrow != null)
            {
                arrow.SetActive(button != null);
            }
            holder.SetActive(true);
        }

        public void OnOKButton()
        {
            holder.SetActive(false);
            onOk?.Invoke();
        }
    }
}
