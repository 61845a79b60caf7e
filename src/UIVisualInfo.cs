/*
 * Holds theme data for the UI. One helper holds a set of three colors. One asset stores a list of
 * per-world visual records. Each record carries a world ID and name with the sprites and colors
 * that screens read through getters. Colors left unset in the inspector keep their field
 * initializers: magenta for the three-color set, red for world records.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class UITheme3ColorsObject
{
    /// <summary>
    /// Magenta is the value for any channel not set, whether built with the parameterless
    /// constructor or deserialized without data.
    /// </summary>
    public Color r = Color.magenta;
    public Color g = Color.magenta;
    public Color b = Color.magenta;

    /// <summary>
    /// Leaves all three colors at their magenta initializers.
    /// </summary>
    public UITheme3ColorsObject()
    {

    }

    /// <summary>
    /// Overwrites all three initial colors with the given ones.
    /// </summary>
    public UITheme3ColorsObject(Color r, Color g, Color b)
    {
        this.r = r;
        this.g = g;
        this.b = b;
    }
}

/// <summary>
/// Asset holding the per-world records; callers get the list itself, so adding or removing entries
/// changes the asset's data in memory.
/// </summary>
public class UIVisuals : ScriptableObject
{
    /// <summary>
    /// Entries are not sorted or checked for duplicate world IDs here.
    /// </summary>
    [SerializeField] private List<UIVisualInfo> uiVisualInfos;

    public List<UIVisualInfo> UIVisualInfos { get { return uiVisualInfos; } }
}

[System.Serializable]
public class UIVisualInfo
{
    /// <summary>
    /// Header groups fields in the inspector only and does not change how they are stored or read.
    /// </summary>
    [Header("IDs")]

    [SerializeField] private int worldID;

    [SerializeField] private string worldName;

    [SerializeField] private Sprite settingsCashImage;

    /// <summary>
    /// Lists of colors rather than one color, so a bar can have one entry per level; getters return
    /// these lists themselves.
    /// </summary>
    [SerializeField] private List<Color> levelsBarBG;
    [SerializeField] private List<Color> levelsBarFill;

    /// <summary>
    /// Popup icons for this world, returned as-is by the getters further down.
    /// </summary>
    [SerializeField] private Sprite popUpWorldResetIcon;
    [SerializeField] private Sprite popUpSpeedUpIcon;
    [SerializeField] private Sprite popUpFortuneWheelIcon;
    [SerializeField] private Sprite popUpComebackIcon;
    [SerializeField] private Sprite popUpRateUsIcon;

    [Header("Other")]
    [SerializeField] private Sprite worldBG;
    [SerializeField] private Sprite nextEraImage;
    [SerializeField] private Sprite engineersResetIcon;

    [Header("HUD")]

    [SerializeField] private Color cashInfoBarBG = Color.red;
    [SerializeField] private Color screenPanelBG = Color.red;

    /// <summary>
    /// Normal state has a main and a second color, plus a single color for the pressed state.
    /// </summary>
    [SerializeField] private Color settingsExitButtonNormalMainBG = Color.red;
    [SerializeField] private Color settingsExitButtonNormalSecondBG = Color.red;
    [SerializeField] private Color settingsExitButtonPressedBG = Color.red;

    /// <summary>
    /// The speed-up button has extra colors for its clock hand, time-left area and trail.
    /// </summary>
    [SerializeField] private Color speedUpButtonNormalBG = Color.red;
    [SerializeField] private Color speedUpButtonSecondBG = Color.red;
    [SerializeField] private Color speedUpButtonPressedBG = Color.red;
    [SerializeField] private Color speedUpButtonClockHand = Color.red;
    [SerializeField] private Color speedUpButtonTimeleftBG = Color.red;
    [SerializeField] private Color speedUpButtonTrailBG = Color.red;

    [SerializeField] private Color topMenuBarBG = Color.red;
    [SerializeField] private Color topMenuSmallBarBG = Color.red;
    /// <summary>
    /// Separate colors for the enabled and disabled settings icon.
    /// </summary>
    [SerializeField] private Color settingsButtonIconColor = Color.red;
    [SerializeField] private Color settingsButtonIconColorDisabled = Color.red;

    [Header("Screen UI")]
    [SerializeField] private Color visualItemBG = Color.red;
    [SerializeField] private Color visualItemIconBG = Color.red;
    [SerializeField] private Color incomeBarBG = Color.red;
    [SerializeField] private Color incomeBarFill = Color.red;

    /// <summary>
    /// Upgrade button states: main and second normal color, pressed and disabled.
    /// </summary>
    [SerializeField] private Color upgradeButtonNormalMainBG = Color.red;
    [SerializeField] private Color upgradeButtonNormalSecondBG = Color.red;
    [SerializeField] private Color upgradeButtonPressedBG = Color.red;
    [SerializeField] private Color upgradeButtonDisabledBG = Color.red;

    /// <summary>
    /// Used for icons in their hidden state.
    /// </summary>
    [SerializeField] private Color iconImageHidden = Color.red;

    [SerializeField] private Color incomeAnimation = Color.red;

    /// <summary>
    /// One text color shared by texts on this world's screens.
    /// </summary>
    [SerializeField] private Color textsColor = Color.red;
    [SerializeField] private Color storyNoteButtonBG = Color.red;

    [Header("Popup")]
    [SerializeField] private Color popupComebackFadeColor = Color.red;
    [SerializeField] private Color popupGameStoryIconBG = Color.red;

    [Header("Menu")]
    [SerializeField] private Color menuBarMainBG = Color.red;
    [SerializeField] private Color menuBarSecondBG = Color.red;
    [SerializeField] private Color menuButtonIconBG = Color.red;
    [SerializeField] private Color menuButtonNormalMainBG = Color.red;
    [SerializeField] private Color menuButtonNormalSecondBG = Color.red;
    [SerializeField] private Color menuButtonPressedBG = Color.red;
    [SerializeField] private Color menuButtonDisabled = Color.red;

    [Header("Fortune Wheel")]
    [SerializeField] private Color fortuneWheelX2BG = Color.red;
    [SerializeField] private Color fortuneWheelX3BG = Color.red;
    [SerializeField] private Color fortuneWheelX4BG = Color.red;
    [SerializeField] private Color fortuneWheelX2TextBG = Color.red;
    [SerializeField] private Color fortuneWheelX3TextBG = Color.red;
    [SerializeField] private Color fortuneWheelX4TextBG = Color.red;
    [SerializeField] private Color fortuneWheelArrow = Color.red;

    /// <summary>
    /// Read-only getters; no setter exists, so values come only from the inspector or serialized
    /// data.
    /// </summary>
    public int WorldID { get { return worldID; } }
    public string WorldName { get { return worldName; } }
    public Color CashInfoBarBG { get { return cashInfoBarBG; } }

    public Color ScreenPanelBG { get { return screenPanelBG; } }

    public Color SettingsExitButtonNormalMainBG { get { return settingsExitButtonNormalMainBG; } }
    public Color SettingsExitButtonNormalSecondBG { get { return settingsExitButtonNormalSecondBG; } }
    public Color SettingsExitButtonPressedBG { get { return settingsExitButtonPressedBG; } }
    public Color SpeedUpButtonNormalBG { get { return speedUpButtonNormalBG; } }
    public Color SpeedUpButtonSecondBG { get { return speedUpButtonSecondBG; } }
    public Color SpeedUpButtonPressedBG { get { return speedUpButtonPressedBG; } }
    public Color SpeedUpButtonClockHand { get { return speedUpButtonClockHand; } }
    public Color SpeedUpButtonTimeleftBG { get { return speedUpButtonTimeleftBG; } }
    public Color SpeedUpButtonTrailBG { get { return speedUpButtonTrailBG; } }
    public Color TopMenuBarBG { get { return topMenuBarBG; } }
    public Color TopMenuSmallBarBG { get { return topMenuSmallBarBG; } }

    /// <summary>
    /// Returns the sprite reference; null if none was set in the inspector.
    /// </summary>
    public Sprite SettingsCashImage { get { return settingsCashImage; } }
    public Color SettingsButtonIconColor { get { return settingsButtonIconColor; } }
    public Color SettingsButtonIconColorDisabled { get { return settingsButtonIconColorDisabled; } }

    public Color VisualItemBG { get { return visualItemBG; } }
    public Color VisualItemIconBG { get { return visualItemIconBG; } }
    public Color IncomeBarBG { get { return incomeBarBG; } }
    public Color IncomeBarFill { get { return incomeBarFill; } }
    public Color UpgradeButtonNormalMainBG { get { return upgradeButtonNormalMainBG; } }
    public Color UpgradeButtonNormalSecondBG { get { return upgradeButtonNormalSecondBG; } }
    public Color UpgradeButtonPressedBG { get { return upgradeButtonPressedBG; } }
    public Color UpgradeButtonDisabledBG { get { return upgradeButtonDisabledBG; } }
    public Color IconImageHidden { get { return iconImageHidden; } }
    public Color IncomeAnimation { get { return incomeAnimation; } }
    public Color TextsColor { get { return textsColor; } }
    public Color StoryNoteButtonBG { get { return storyNoteButtonBG; } }

    /// <summary>
    /// Returns the live list, so changing it affects every reader of this record.
    /// </summary>
    public List<Color> LevelsBarBG { get { return levelsBarBG; } }
    public List<Color> LevelsBarFill { get { return levelsBarFill; } }

    /// <summary>
    /// Getter for popupComebackFadeColor under a different name.
    /// </summary>
    public Color PopupFadeColor { get { return popupComebackFadeColor; } }
    public Color PopupGameStoryIconBG { get { return popupGameStoryIconBG; } }
    /// <summary>
    /// Popup icon getters return the stored sprites unchanged.
    /// </summary>
    public Sprite PopUpWorldResetIcon { get { return popUpWorldResetIcon; } }
    public Sprite PopUpSpeedUpIcon { get { return popUpSpeedUpIcon; } }
    public Sprite PopUpFortuneWheelIcon { get { return popUpFortuneWheelIcon; } }
    public Sprite PopUpComebackIcon { get { return popUpComebackIcon; } }
    public Sprite PopUpRateUsIcon { get { return popUpRateUsIcon; } }

    public Color MenuBarMainBG { get { return menuBarMainBG; } }
    public Color MenuBarSecondBG { get { return menuBarSecondBG; } }
    public Color MenuButtonNormalMainBG { get { return menuButtonNormalMainBG; } }
    public Color MenuButtonNormalSecondBG { get { return menuButtonNormalSecondBG; } }
    public Color MenuButtonPressedBG { get { return menuButtonPressedBG; } }
    public Color MenuButtonIconBG { get { return menuButtonIconBG; } }
    public Color MenuButtonDisabled { get { return menuButtonDisabled; } }

    /// <summary>
    /// Wheel colors are read per multiplier, one getter for each of X2, X3 and X4.
    /// </summary>
    public Color FortuneWheelX2BG { get { return fortuneWheelX2BG; } }
    public Color FortuneWheelX3BG { get { return fortuneWheelX3BG; } }
    public Color FortuneWheelX4BG { get { return fortuneWheelX4BG; } }
    public Color FortuneWheelX2TextBG { get { return fortuneWheelX2TextBG; } }
    public Color FortuneWheelX3TextBG { get { return fortuneWheelX3TextBG; } }
    public Color FortuneWheelX4TextBG { get { return fortuneWheelX4TextBG; } }
    public Color FortuneWheelArrow { get { return fortuneWheelArrow; } }

    /// <summary>
    /// World background, next-era and reset-icon sprites, returned as stored.
    /// </summary>
    public Sprite WorldBG { get { return worldBG; } }
    public Sprite NextEraImage { get { return nextEraImage; } }
    public Sprite EngineersResetIcon { get { return engineersResetIcon; } }
}
