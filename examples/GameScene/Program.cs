// The start of the game: Unity's part, played in a console. It loads the loading scene, then the
// game scene, each built from the project's own components and wired as the editor would, runs
// frames and plays actions typed one a line:
//   click <object> [<Component>.<Method> [argument]]   presses the object's UI button bound to that method
//                                                      (of a component on the object or above it)
//   key <KeyCode>                                      holds a key down for a frame
//   frames <n>                                         runs n frames
//   quit                                               quits
// After each it prints the texts on screen that changed; log lines print as they come.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using IdleSpaceUI;
using TMPro;
using Tutorial;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    private static readonly Dictionary<Component, string> shownTexts = new Dictionary<Component, string>();

    public static void Main()
    {
        Run(Console.In);
    }

    public static void Run(TextReader input)
    {
        Start();
        RunFrames(1);
        string line;
        while (!EngineHost.QuitRequested && (line = input.ReadLine()) != null)
        {
            RunFrames(Act(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)));
        }
        Application.Quit();
    }

    #region Scenes

    /// <summary>
    /// The loading scene runs until the remote values are in, as the game's first scene does; then
    /// the game scene loads.
    /// </summary>
    public static void Start()
    {
        EngineHost.RegisterScene(Names.Scenes.GAME_SCENE, BuildGameScene);
        EngineHost.LoadScene(BuildLoadingScene);
        while (!RV.RVPlugin.Instance.IsInitialized)
        {
            EngineHost.RunFrame();
        }
        EngineHost.LoadScene(BuildGameScene);
    }

    public static void BuildLoadingScene()
    {
        Add("RVPlugin", null, typeof(RV.RVPlugin));
        Add("CA", null, typeof(CA.CA));
        Add("LoadingArrow", null, typeof(LoadingScreenArrowRotation));
    }

    public static void BuildGameScene()
    {
        foreach (Type manager in new[] { typeof(MaterialsFactory), typeof(EconomyExperiments), typeof(NotificationExperiment),
            typeof(IdleCoreManager), typeof(OnboardingManager), typeof(FenleZa.ExperimentManager), typeof(RenderTexturesPool), typeof(PopupManager),
            typeof(JalvoVio.AdAdapter), typeof(JalvoVio.RankingCloudAdapter), typeof(InAppManager), typeof(LocalNotificationController),
            typeof(LocalNotificationAdapter), typeof(NativeShareAdapter), typeof(TestLanguageSelect), typeof(HUDVisualManager) })
        {
            Add(manager.Name, null, manager);
        }
        Set(Add("NotificationAssets", null, typeof(NotificationAssetsDownloader), typeof(NotificationData)).GetComponent<NotificationAssetsDownloader>(), "gameS3Prefix", "idle");
        Add("TopBar", null, typeof(PaddingOnIphoneX));
        Add("BackButton", null, typeof(Button), typeof(GameSceneQuitPopupInvoker));
        Add("NextEraButton", null, typeof(NextEraButtonController));
        Add("IncomeAnimation", null, typeof(IncomeAnimationController));
        Add("EngineersHeader", null, typeof(UIEngineersScreenHeaderVisualManager));
        GameObject withdrawConsentButton = Add("WithdrawConsentButton", null, typeof(Button), typeof(SettingsWithdrawConsentButtonController));
        Set(withdrawConsentButton.GetComponent<SettingsWithdrawConsentButtonController>(), "button", withdrawConsentButton.GetComponent<Button>());
        Add("WalletOffer", null, typeof(InAppItemUI));
        Add("Planet", null, typeof(Rotate));
        Add("Lamp", null, typeof(Light), typeof(light_flickering));
        GameObject title = Add("LocalizedTitle", null, typeof(OnLocalizeFontSizeModifier), typeof(OnLocalizeDisposer));
        LocalizeFontSizeModifier german = new LocalizeFontSizeModifier { fontSize = 30 };
        Set(german, "countryCode", LocalizationHelper.LanguageCode.de);
        Set(title.GetComponent<OnLocalizeFontSizeModifier>(), "modifiers", new List<LocalizeFontSizeModifier> { german });
        Set(title.GetComponent<OnLocalizeDisposer>(), "modifiers", new List<OnLocalizeModifierBase> { title.GetComponent<OnLocalizeFontSizeModifier>() });
        Set(Add("LanguageSelect", null, typeof(UILanguageSelect)).GetComponent<UILanguageSelect>(), "languageButtonPrefab", EngineHost.Prefab("LanguageButton", typeof(UISetLanguage)));

        AddPopup("QuitPopup", typeof(UIQuitPopupVisualManager), typeof(UIQuitPopupManager));
        AddPopup("RateUsPopup", typeof(UIRateUsPopupVisualManager), typeof(UIRateUsPopupManager));
        AddPopup("WithdrawConsentPopup", typeof(UIWithdrawConsentPopupVisualManager), typeof(UIWithdrawConsentPopupManager));
        AddPopup("EulaPopup", typeof(UIEulaPopupVisualManager), typeof(UIEulaPopupManager));
        AddPopup("ResetPopup", typeof(UIResetPopupVisualManager));
        GameObject comeback = Add("ComebackPopUp", null, typeof(ComebackPopUpItem));
        Set(comeback.GetComponent<ComebackPopUpItem>(), "resultButton", Add("resultButton", comeback, typeof(Button)));
        comeback.transform.Find("resultButton").gameObject.SetActive(false);
        comeback.SetActive(false);
        foreach (Type popup in new[] { typeof(SettingsPopUpItem), typeof(GameStoryPopUpItem), typeof(InAppResultPopUpItem), typeof(PremiumProductBoughtPopUpItem), typeof(DebugPopUpItem) })
        {
            Add(popup.Name.Replace("Item", ""), null, popup).SetActive(false);
        }
        BuildSettings();

        BuildShop();
        BuildMenu();
        BuildTutorial();
        BuildDebugConsole();
        Add("GameSceneInitializer", null, typeof(GameSceneInitializer));
    }

    /// <summary>
    /// The HUD's settings button, which opens the settings popup; the popup's rate button opens the
    /// rate-us popup; the withdraw-consent and reset world buttons open theirs.
    /// </summary>
    private static void BuildSettings()
    {
        GameObject settings = EngineHost.Find("SettingsPopUp");
        OnClick(Add("SettingsButton", EngineHost.Find("HUDVisualManager"), typeof(Button)), () => ShowPopup(settings));
        GameObject rate = Add("rateButton", settings, typeof(ButtonWithPressedState), typeof(UIPurpleSettings3DButtonVisuals), typeof(SettingsRateButtonController));
        Set(rate.GetComponent<UIPurpleSettings3DButtonVisuals>(), "button", rate.GetComponent<ButtonWithPressedState>());
        Set(rate.GetComponent<SettingsRateButtonController>(), "buttonVisuals", rate.GetComponent<UIPurpleSettings3DButtonVisuals>());
        Set(settings.GetComponent<SettingsPopUpItem>(), "rateButtonController", rate.GetComponent<SettingsRateButtonController>());
        OnClick(rate, EngineHost.Find("RateUsPopup").GetComponent<UIRateUsPopupManager>().Show);
        OnClick(EngineHost.Find("WithdrawConsentButton"), EngineHost.Find("WithdrawConsentPopup").GetComponent<UIWithdrawConsentPopupManager>().Show);
    }

    /// <summary>The shop screen with its row prefabs; its GET GEMS button scrolls the shop's list.</summary>
    private static void BuildShop()
    {
        GameObject shopObject = Add("Shop", null, typeof(ShopVisualManager));
        ShopVisualManager shop = shopObject.GetComponent<ShopVisualManager>();
        ScrollRect scrollRect = Add("scrollRect", shopObject, typeof(ScrollRect)).GetComponent<ScrollRect>();
        GetGemsButtonController getGems = Add("getGemsButton", shopObject, typeof(GetGemsButtonController)).GetComponent<GetGemsButtonController>();
        Set(shop, "scrollRect", scrollRect);
        Set(getGems, "shopScrollRect", scrollRect);
        Set(shop, "getGemsButtonController", getGems);
        Set(shop, "shopPremiumPrefab", EngineHost.Prefab("PremiumRow", typeof(ShopPremiumVisualItem)));
        Set(shop, "shopInAppPrefab", EngineHost.Prefab("InAppRow", typeof(InAppItemController), typeof(ShopInAppVisualItem)));
        Set(shop, "specialShopElementPrefab", EngineHost.Prefab("SpecialRow", typeof(SpecialShopElementVisualItem)));
    }

    /// <summary>The menu: a screen for each bookmark; the shop and the reset button are two of them.</summary>
    private static void BuildMenu()
    {
        List<BookmarkTypeDependent> screens = new List<BookmarkTypeDependent>();
        foreach (BookmarkType type in Enum.GetValues<BookmarkType>())
        {
            GameObject screen = type == BookmarkType.Shop ? EngineHost.Find("Shop")
                : type == BookmarkType.Reset ? Add("ResetWorldButton", null, typeof(Button), typeof(ResetWorldButtonController))
                : Add(type + "Screen", null, type == BookmarkType.FortuneWheel ? typeof(FortuneWheelPiece) : typeof(GameScene3DObjects));
            BookmarkScreen bookmark = screen.AddComponent<BookmarkScreen>();
            Set(bookmark, "bookmarkType", type);
            screens.Add(bookmark);
        }
        OnClick(EngineHost.Find("ResetWorldButton"), EngineHost.Find("ResetPopup").GetComponent<UIResetPopupVisualManager>().Show);
        Set(Add("Menu", null, typeof(BookmarksPanel)).GetComponent<BookmarksPanel>(), "screens", screens);
    }

    /// <summary>The tutorial, whose one part is its ending, and the overlay that tells its stories.</summary>
    private static void BuildTutorial()
    {
        GameObject tutorial = Add("Tutorial", null, typeof(TutorialData), typeof(Ending), typeof(TutorialController));
        Set(tutorial.GetComponent<TutorialData>(), "scrolls", new List<ScrollRect> { EngineHost.Find("Shop/scrollRect").GetComponent<ScrollRect>() });
        Set(tutorial.GetComponent<TutorialController>(), "parts", new List<TutorialPart> { tutorial.GetComponent<Ending>() });
        TutorialOverlay overlay = Add("TutorialOverlay", null, typeof(TutorialOverlay)).GetComponent<TutorialOverlay>();
        GameObject holder = Add("holder", overlay.gameObject);
        Set(overlay, "holder", holder);
        Set(overlay, "storyText", Add("storyText", holder, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
        holder.SetActive(false);
        GameObject ok = Add("okButton", holder, typeof(ButtonWithPressedState), typeof(UIOrange3DButtonVisuals), typeof(TutorialOKButtonInit));
        Set(ok.GetComponent<TutorialOKButtonInit>(), "button", ok.GetComponent<UIOrange3DButtonVisuals>());
        Set(ok.GetComponent<UIOrange3DButtonVisuals>(), "button", ok.GetComponent<ButtonWithPressedState>());
    }

    /// <summary>The debug console, hidden until its Init, with a tab of debug buttons for the game and one for the saved data.</summary>
    private static void BuildDebugConsole()
    {
        DebugConsoleCanvas canvas = Add("DebugConsole", null, typeof(DebugConsoleCanvas)).GetComponent<DebugConsoleCanvas>();
        GameObject panel = Add("panelHolder", canvas.gameObject);
        GameObject console = Add("consoleHolder", canvas.gameObject);
        DebugConsoleTabsManager tabs = Add("tabs", console, typeof(DebugConsoleTabsManager)).GetComponent<DebugConsoleTabsManager>();
        GameObject gameplay = Add("Gameplay", tabs.gameObject, typeof(DebugConsoleGameplayTab));
        GameObject data = Add("Data", tabs.gameObject);
        Add("GoToWorldButton", gameplay, typeof(GoToWorldButtonController));
        Add("PrefsResetButton", data, typeof(PrefsResetButtonController));
        GameObject debugPopup = EngineHost.Find("DebugPopUp");
        OnClick(Add("DebugPopUpButton", gameplay, typeof(Button)), () => ShowPopup(debugPopup));
        Set(canvas, "panelHolder", panel);
        Set(canvas, "consoleHolder", console);
        Set(canvas, "tabsManager", tabs);
        Set(tabs, "tabButtonPrefab", EngineHost.Prefab("TabButton", typeof(Button), typeof(DebugConsoleTab)));
        Set(tabs, "tabContents", new List<GameObject> { gameplay, data });
        panel.SetActive(false);
        console.SetActive(false);
    }

    private static GameObject Add(string name, GameObject parent, params Type[] components)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent?.transform);
        foreach (Type type in components)
        {
            go.AddComponent(type);
        }
        return go;
    }

    /// <summary>
    /// A popup whose images, texts and buttons stand under its holder, so that a hidden popup shows
    /// nothing and takes no press.
    /// </summary>
    private static void AddPopup(string name, Type visualManager, params Type[] others)
    {
        GameObject popup = Add(name, null, others.Prepend(visualManager).ToArray());
        GameObject holder = Add("holder", popup);
        Component visuals = popup.GetComponents<Component>().First(visualManager.IsInstanceOfType);
        foreach (FieldInfo field in visualManager.GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => typeof(Component).IsAssignableFrom(f.FieldType)))
        {
            Set(visuals, field.Name, Add(field.Name, holder).AddComponent(field.FieldType));
        }
        Set(visuals, "holder", holder);
    }

    /// <summary>A listener of the object's button, as the inspector's On Click list holds one.</summary>
    private static void OnClick(GameObject go, UnityEngine.Events.UnityAction action)
    {
        go.GetComponent<Button>().onClick.AddListener(action);
    }

    /// <summary>Shows a popup that closes itself, setting the popup flag that its close clears.</summary>
    private static void ShowPopup(GameObject popup)
    {
        popup.SetActive(true);
        PopupManager.Instance.IsAnyPopUpActive = true;
    }

    /// <summary>A value set in the inspector.</summary>
    private static void Set(object target, string field, object value)
    {
        EngineHost.SetSerialized(target, field, value);
    }

    #endregion

    #region Actions

    /// <summary>Plays one typed action and gives the number of frames to run after it.</summary>
    private static int Act(string[] words)
    {
        switch (words.FirstOrDefault())
        {
            case "click" when words.Length >= 2:
                Click(words[1], words.Length > 2 ? words[2] : null, words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
                return 1;
            case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
                EngineHost.PressKey(key);
                return 1;
            case "frames" when words.Length == 2 && int.TryParse(words[1], out int frames):
                return frames;
            case "quit":
                Application.Quit();
                return 0;
            case null:
                return 0;
            default:
                Console.WriteLine("Actions: click <object> [<Component>.<Method> [argument]] | key <KeyCode> | frames <n> | quit");
                return 0;
        }
    }

    /// <summary>
    /// As a press of a UI button bound to the method (of a component on the object or above it):
    /// pointer down and up on the object's Button, then the bound method and the button's other
    /// listeners, while the object is shown and the button is interactable.
    /// </summary>
    private static void Click(string path, string target, string argument)
    {
        GameObject go = EngineHost.Find(path);
        if (go == null)
        {
            Console.WriteLine("No object " + path);
            return;
        }
        Button button = go.GetComponent<Button>();
        if (!go.activeInHierarchy || (button != null && !(button.isActiveAndEnabled && button.interactable)))
        {
            Console.WriteLine(path + " can't be clicked now");
            return;
        }
        button?.OnPointerDown(new PointerEventData());
        button?.OnPointerUp(new PointerEventData());
        if (target != null)
        {
            string[] parts = target.Split('.');
            Component component = null;
            for (Transform owner = go.transform; owner != null && component == null; owner = owner.parent)
            {
                component = owner.gameObject.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == parts[0]);
            }
            MethodInfo method = component?.GetType().GetMethods().FirstOrDefault(m => m.Name == parts.Last() && m.GetParameters().Length == (argument == null ? 0 : 1));
            if (method == null)
            {
                Console.WriteLine("No method " + target + " on " + path);
                return;
            }
            object[] arguments;
            try
            {
                arguments = argument == null ? null : new[] { Convert(argument, method.GetParameters()[0].ParameterType) };
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                Console.WriteLine("'" + argument + "' isn't an argument of " + target);
                return;
            }
            try
            {
                method.Invoke(component, arguments);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
        button?.OnPointerClick(new PointerEventData());
    }

    private static object Convert(string text, Type type)
    {
        return type.IsEnum ? Enum.Parse(type, text) : System.Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
    }

    #endregion

    #region Frames

    /// <summary>Runs frames at the engine's pace and prints the texts on screen that changed.</summary>
    private static void RunFrames(int count)
    {
        for (int i = 0; i < count && !EngineHost.QuitRequested; i++)
        {
            EngineHost.RunFrame();
            Thread.Sleep(TimeSpan.FromSeconds(Time.FrameStep));
        }
        foreach (GameObject go in EngineHost.Objects.Where(o => o.activeInHierarchy).ToList())
        {
            foreach (Component text in go.GetComponents<Component>().Where(c => (c is TMP_Text || c is Text) && ((Behaviour)c).enabled))
            {
                string shown = text is TMP_Text tmp ? tmp.text : ((Text)text).text;
                if ((shownTexts.TryGetValue(text, out string before) ? before : "") != shown)
                {
                    shownTexts[text] = shown;
                    Console.WriteLine("  [" + PathOf(go) + "] " + shown.Replace("\n", " | "));
                }
            }
        }
    }

    private static string PathOf(GameObject go)
    {
        return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
    }

    #endregion
}
