/*
 * Lets the scene ask PopupManager to try showing the quit popup.
 */
using UnityEngine;

public class GameSceneQuitPopupInvoker : MonoBehaviour
{
    public void TryDisplayQuitPopup()
    {
        PopupManager.Instance.TryDisplayQuitPopup();
    }
}
