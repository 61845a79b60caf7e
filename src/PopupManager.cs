using UnityEngine;

/// <summary>
/// Opens the popups the game asks for, one at a time: while a popup is open, a request for another
/// is refused. Each popup clears IsAnyPopUpActive when it closes.
/// </summary>
public class PopupManager : Singleton<PopupManager>
{
    [SerializeField] private UIQuitPopupManager quitPopup;
    [SerializeField] private PremiumProductBoughtPopUpItem premiumProductBoughtPopUp;

    public bool IsAnyPopUpActive { get; set; }

    public void TryDisplayQuitPopup()
    {
        if (IsAnyPopUpActive)
        {
            return;
        }
        IsAnyPopUpActive = true;
        quitPopup.Show();
    }

    public void TryDisplayPremiumProductBoughtPopUp(PremiumShopProduct product)
    {
        if (IsAnyPopUpActive)
        {
            return;
        }
        IsAnyPopUpActive = true;
        premiumProductBoughtPopUp.gameObject.SetActive(true);
        premiumProductBoughtPopUp.Refresh(DBs.UIVisuals.UIVisualInfos[CachedPlayerData.WorldID], product);
    }
}
