/*
 * Fills a building story popup with theme colours from a UIVisualInfo, and with the name, story
 * note and icon of one building looked up in the current world's building visuals database. The
 * ignore button hides the popup again. Refresh has to run before the popup is shown, because it
 * fills all of the popup's text and the icon.
 */
using static DBs;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GameStoryPopUpItem : MonoBehaviour{

    [SerializeField] private Image popUpImage;
    public Image PopUpImage
    {
        get
        {
            return popUpImage;
        }
        set
        {
            popUpImage = value;
        }
    }

    [SerializeField] private TextMeshProUGUI titleText;
    [SerializeField] private Image icon;
    [SerializeField] private Image iconBG;
    [SerializeField] private TextMeshProUGUI storyNote;

    [SerializeField] private Image exitButtonNormalBG;
    [SerializeField] private Image exitButtonPressedBG;
    [SerializeField] private TextMeshProUGUI okButtonText;

    public void OnIgnoreButtonClick()
    {
        DisableObject();
    }

    public void Refresh(UIVisualInfo info, int buildingID){
        RefreshVisual(info, buildingID);
    }

    private void RefreshVisual(UIVisualInfo info, int buildindID)
    {
        // The button shader takes two colours under _R and _B, while the pressed state is a plain
        // Image tint.
        exitButtonNormalBG.material.SetColor("_R", info.SettingsExitButtonNormalMainBG);
        exitButtonNormalBG.material.SetColor("_B", info.SettingsExitButtonNormalSecondBG);
        exitButtonPressedBG.color = info.SettingsExitButtonPressedBG;

        // Only the last decimal digit of the building ID picks the entry, so building 23 reads
        // Infos[3]. The world comes from the IdleCoreManager UI reader at call time.
        BuildingVisualInfo buildingInfo = DBs.BuildingsVisualInfoDB(Singleton<IdleCoreManager>.Instance.UIReader.GetCurrentWorldID()).Infos[buildindID % 10];

        iconBG.color = info.PopupGameStoryIconBG;
        titleText.text = buildingInfo.Name;
        storyNote.text = buildingInfo.StoryNote;
        icon.sprite = buildingInfo.Icon;

        okButtonText.color = info.TextsColor;

        // SetNativeSize sizes the icon to its sprite first, and the fixed scale then makes every
        // icon 1.5 times its native size.
        icon.SetNativeSize();
        icon.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
    }


    /// <summary>
    /// Besides hiding the object, this clears PopupManager's shared IsAnyPopUpActive flag.
    /// </summary>
    private void DisableObject()
    {
        gameObject.SetActive(false);
        PopupManager.Instance.IsAnyPopUpActive = false;
    }
}
