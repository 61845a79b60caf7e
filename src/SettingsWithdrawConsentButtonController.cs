/*
 * Applies theme colors from a UIVisualInfo to a withdraw-consent button: the main background gets
 * a copy of the given material with its _R and _B colors set, and the second background and label
 * get plain colors.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SettingsWithdrawConsentButtonController : MonoBehaviour
{
    #region Properties

    #region Serializable
    [SerializeField] private Button button;
    [SerializeField] private Image buttonMainBG;
    [SerializeField] private Image buttonSecondBG;
    [SerializeField] private TextMeshProUGUI withdrawConsentButtonText;
    #endregion
    #endregion

    #region Controller public methods
    public void RefreshVisual(UIVisualInfo info, Material material)
    {
        // Copying keeps these color changes off other graphics that use the passed material.
        buttonMainBG.material = new Material(material);
        buttonMainBG.material.SetColor("_R", info.UpgradeButtonNormalMainBG);
        buttonMainBG.material.SetColor("_B", info.UpgradeButtonNormalSecondBG);
        buttonSecondBG.color = info.UpgradeButtonPressedBG;

        withdrawConsentButtonText.color = info.TextsColor;
    }
    #endregion
}
