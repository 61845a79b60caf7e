/*
 * Final tutorial step: it blocks scroll input, shows the ending overlay and logs a start
 * milestone; the OK button logs the end milestone, restores scrolling and completes the part.
 */
namespace Tutorial
{
    public class Ending : TutorialPart
    {
        protected override void StartPart()
        {
            Display();
        }

        /// <summary>
        /// Skipping does nothing here, so no input is blocked and no milestone is logged.
        /// </summary>
        protected override void SkipPart() {}

        private void Display()
        {
            data.DisableScrollsInput();
            Singleton<TutorialOverlay>.Instance.ActivateTutorialForButton(null, OnOKButtonClick, TutorialStory.Ending, null);
            SelbeDor.Milestones.TutorialEndingStarted.LogEvent();
        }
        
        private void OnOKButtonClick()
        {
            SelbeDor.Milestones.TutorialEndingEnded.LogEvent();
            data.EnableScrollsInput();
            OnComplete();
        }
    }
}
