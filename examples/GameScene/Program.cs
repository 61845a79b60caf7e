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
using TMPro;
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
        Add("RVPlugin", typeof(RV.RVPlugin));
        Add("LoadingArrow", typeof(LoadingScreenArrowRotation));
    }

    public static void BuildGameScene()
    {
        Add("MaterialsFactory", typeof(MaterialsFactory));
        Add("CA", typeof(CA.CA));
        Add("EconomyExperiments", typeof(EconomyExperiments));
        Add("NotificationExperiment", typeof(NotificationExperiment));
        Add("IdleCoreManager", typeof(IdleCoreManager));
        Add("OnboardingManager", typeof(OnboardingManager));
        Add("ExperimentManager", typeof(FenleZa.ExperimentManager));
        Add("RenderTexturesPool", typeof(RenderTexturesPool));
        Add("TopBar", typeof(PaddingOnIphoneX));
        Add("NotificationAssets", typeof(NotificationAssetsDownloader), typeof(NotificationData));
        EngineHost.SetSerialized(EngineHost.Find("NotificationAssets").GetComponent<NotificationAssetsDownloader>(), "gameS3Prefix", "idle");
        Add("LocalNotificationController", typeof(LocalNotificationController));
        Add("LocalNotificationAdapter", typeof(LocalNotificationAdapter));
        Add("TestLanguageSelect", typeof(TestLanguageSelect));
        Add("NativeShareAdapter", typeof(NativeShareAdapter));
        GameObject title = Add("LocalizedTitle", typeof(OnLocalizeFontSizeModifier), typeof(OnLocalizeDisposer));
        LocalizeFontSizeModifier german = new LocalizeFontSizeModifier { fontSize = 30 };
        EngineHost.SetSerialized(german, "countryCode", LocalizationHelper.LanguageCode.de);
        EngineHost.SetSerialized(title.GetComponent<OnLocalizeFontSizeModifier>(), "modifiers", new List<LocalizeFontSizeModifier> { german });
        EngineHost.SetSerialized(title.GetComponent<OnLocalizeDisposer>(), "modifiers", new List<OnLocalizeModifierBase> { title.GetComponent<OnLocalizeFontSizeModifier>() });
        Add("PopupManager", typeof(PopupManager));
        Add("AdAdapter", typeof(JalvoVio.AdAdapter));
        Add("HUD", typeof(HUDVisualManager));
        Add("BackButton", typeof(Button), typeof(GameSceneQuitPopupInvoker));
        Add("QuitPopup", typeof(UIQuitPopupVisualManager), typeof(UIQuitPopupManager));
        Add("RateUsPopup", typeof(UIRateUsPopupVisualManager), typeof(UIRateUsPopupManager));
        Add("WithdrawConsentPopup", typeof(UIWithdrawConsentPopupVisualManager), typeof(UIWithdrawConsentPopupManager));
        Add("ResetPopup", typeof(UIResetPopupVisualManager));
        GameObject comeback = Add("ComebackPopUp", typeof(ComebackPopUpItem));
        Add("resultButton", typeof(Button)).transform.SetParent(comeback.transform);
        EngineHost.SetSerialized(comeback.GetComponent<ComebackPopUpItem>(), "resultButton", comeback.transform.Find("resultButton").gameObject);
        comeback.SetActive(false);
        Add("SettingsPopUp", typeof(SettingsPopUpItem)).SetActive(false);
        Add("GameStoryPopUp", typeof(GameStoryPopUpItem)).SetActive(false);
        Add("InAppResultPopUp", typeof(InAppResultPopUpItem)).SetActive(false);
        Add("NextEraButton", typeof(NextEraButtonController));
        Add("ResetWorldButton", typeof(ResetWorldButtonController));
        Add("IncomeAnimation", typeof(IncomeAnimationController));
        Add("EngineersHeader", typeof(UIEngineersScreenHeaderVisualManager));
        Add("WithdrawConsentButton", typeof(SettingsWithdrawConsentButtonController));
        EngineHost.SetSerialized(Add("LanguageSelect", typeof(UILanguageSelect)).GetComponent<UILanguageSelect>(), "languageButtonPrefab",
            EngineHost.Prefab("LanguageButton", typeof(UISetLanguage)));
        Add("InAppManager", typeof(InAppManager));
        Add("WalletOffer", typeof(InAppItemUI));
        Add("PremiumProductBoughtPopUp", typeof(PremiumProductBoughtPopUpItem)).SetActive(false);
        BuildShop();
        Add("GameSceneInitializer", typeof(GameSceneInitializer));
        Add("GoToWorldButton", typeof(GoToWorldButtonController));
        Add("PrefsResetButton", typeof(PrefsResetButtonController));
        Add("Planet", typeof(Rotate));
        Add("Lamp", typeof(Light), typeof(light_flickering));
    }

    /// <summary>The shop screen with its row prefabs; its GET GEMS button scrolls the shop's list.</summary>
    private static void BuildShop()
    {
        ShopVisualManager shop = Add("Shop", typeof(ShopVisualManager)).GetComponent<ShopVisualManager>();
        ScrollRect scrollRect = Add("scrollRect", typeof(ScrollRect)).GetComponent<ScrollRect>();
        GetGemsButtonController getGems = Add("getGemsButton", typeof(GetGemsButtonController)).GetComponent<GetGemsButtonController>();
        scrollRect.transform.SetParent(shop.transform);
        getGems.transform.SetParent(shop.transform);
        EngineHost.SetSerialized(shop, "scrollRect", scrollRect);
        EngineHost.SetSerialized(getGems, "shopScrollRect", scrollRect);
        EngineHost.SetSerialized(shop, "getGemsButtonController", getGems);
        EngineHost.SetSerialized(shop, "shopPremiumPrefab", EngineHost.Prefab("PremiumRow", typeof(ShopPremiumVisualItem)));
        EngineHost.SetSerialized(shop, "shopInAppPrefab", EngineHost.Prefab("InAppRow", typeof(InAppItemController), typeof(ShopInAppVisualItem)));
        EngineHost.SetSerialized(shop, "specialShopElementPrefab", EngineHost.Prefab("SpecialRow", typeof(SpecialShopElementVisualItem)));
    }

    private static GameObject Add(string name, params Type[] components)
    {
        GameObject go = new GameObject(name);
        foreach (Type type in components)
        {
            go.AddComponent(type);
        }
        return go;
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
    /// listeners, while the button is interactable.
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
        if (button != null && !(button.isActiveAndEnabled && button.interactable))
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
            try
            {
                method.Invoke(component, argument == null ? null : new[] { Convert(argument, method.GetParameters()[0].ParameterType) });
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
