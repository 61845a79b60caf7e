/*
 * Keeps a reset-world button's colours and clickability in step with a world's visual info.
 * RefreshVisual applies the colours from a given UIVisualInfo. Refresh looks up the current
 * world's info itself, picks the pressed or disabled background, and passes the flag to the
 * click-animation controller, which also backs Interactable.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ResetWorldButtonController : MonoBehaviour
{
    [SerializeField]
    private Image buttonNormalBG = default;

    [SerializeField]
    private Image buttonPressedBG = default;

    [SerializeField]
    private TextMeshProUGUI resetWorldText = default;

    [SerializeField]
    private Button3DClickAnimationController resetButtonAC = default;

    public bool Interactable
    {
        get { return resetButtonAC.Interactable; }
    }

    public void RefreshVisual(UIVisualInfo info)
    {
        // The Image's material is written in place rather than copied first, so any other Image
        // sharing it takes the same "_R" and "_B" colours.
        buttonNormalBG.material.SetColor("_R", info.UpgradeButtonNormalMainBG);
        buttonNormalBG.material.SetColor("_B", info.UpgradeButtonNormalSecondBG);

        buttonPressedBG.color = info.UpgradeButtonPressedBG;
        resetWorldText.color = info.TextsColor;
    }

    public void Refresh(bool shouldBeInteractable)
    {
        // Looks the entry up by its position equal to WorldID, whereas the shop rows search by the
        // WorldID field.
        var activeInfo = DBs.UIVisuals.UIVisualInfos[CachedPlayerData.WorldID];

        if (shouldBeInteractable)
        {
            buttonPressedBG.color = activeInfo.UpgradeButtonPressedBG;
        }
        else
        {
            buttonPressedBG.color = activeInfo.UpgradeButtonDisabledBG;
        }

        resetButtonAC.RefreshButtonState(shouldBeInteractable);
    }
}
