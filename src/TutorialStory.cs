/// <summary>
/// Named tutorial steps such as buying buildings, spinning the fortune wheel, researching and
/// advancing eras.
/// </summary>
public enum TutorialStory
{
    BuyBuilding,
    BuyBuildingUpgrade,
    OpenFortuneWheelTab,
    SpinFortuneWheel,
    OpenResearchesTab,
    BuyResearch,
    OpenResetScreen,
    OpenShopTab,
    ClaimDailyGift,
    AdvanceToNextEra,
    UseSpeedUp,
    ResetDesc,
    OpenBuildings,
    Ending,
    OpenSpeedUpPopup
}
