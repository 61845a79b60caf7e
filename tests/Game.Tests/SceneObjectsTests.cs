/*
 * Exercises small scene components and helpers through the host engine. These include a typed
 * command script run by Program.Run, rotators and a flickering light advanced frame by frame,
 * pointer state, random picks, localisation modifiers, value normalisation and transform helpers.
 * Serialized fields are set through EngineHost.SetSerialized after a scene loads, then Play.Frames
 * moves time forward so the resulting angles and intensities can be compared with worked values.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class SceneObjectsTests
{
    [Fact]
    public void TheStartRunsTheTypedFramesAndEndsAtQuit()
    {
        Play.NewRun();

        // The script clicks with an argument the method does not take (logged and skipped), clicks
        // a popup that cannot be clicked now (logged, with no leaderboard call), runs 60 frames
        // and quits.
        Program.Run(new StringReader("click Menu BookmarksPanel.OnBookmarkPressed Wrong\nclick DebugPopUp DebugPopUpItem.ShowLeaderboards\nframes 60\nquit\n"));

        // The planet turns a degree a second: one frame after the start and after each click, then the 60 typed.
        Assert.Equal(360f - 63 * Time.FrameStep, EngineHost.Find("Planet").transform.eulerAngles.z, 3);
        Assert.True(EngineHost.QuitRequested);
        Assert.Contains("'Wrong' isn't an argument of BookmarksPanel.OnBookmarkPressed", Play.Log);
        Assert.Contains("DebugPopUp can't be clicked now", Play.Log);
        Assert.DoesNotContain("Dummy leaderboards!", Play.Log);
    }

    [Fact]
    public void RotatorsTurnAndTheLightFlickersWithTime()
    {
        Play.NewRun();
        Rotate planet = null;
        UILoadingArrow arrow = null;
        LoadingScreenArrowRotation loading = null;
        light_flickering lamp = null;
        EngineHost.LoadScene(() =>
        {
            planet = new GameObject("Planet").AddComponent<Rotate>();
            arrow = new GameObject("Arrow").AddComponent<UILoadingArrow>();
            loading = new GameObject("Loading").AddComponent<LoadingScreenArrowRotation>();
            GameObject lampObject = new GameObject("Lamp");
            lampObject.AddComponent<Light>();
            lamp = lampObject.AddComponent<light_flickering>();
        });
        // The speeds are set after the scene has built the objects: planet 60, arrow 30, lamp
        // period 4.
        EngineHost.SetSerialized(planet, "speed", 60f);
        EngineHost.SetSerialized(arrow, "speed", 30f);
        EngineHost.SetSerialized(lamp, "duration", 4f);

        Play.Frames(30);

        // 30 frames make half a second. The planet at speed 60 turns 30 degrees down from 360 to
        // 330, and the arrow at speed 30 turns 15 degrees the other way.
        Assert.Equal(330f, planet.transform.eulerAngles.z, 2);
        Assert.Equal(15f, arrow.transform.eulerAngles.z, 2);
        Assert.Equal(315f, loading.transform.eulerAngles.z, 2);
        // Half a second into a 4-second period gives 0.5 + 0.5·cos(π/4), about 0.854.
        Assert.Equal(0.5f + 0.5f * Mathf.Cos(2 * Mathf.PI * 0.5f / 4f), lamp.lt.intensity, 4);
    }

    [Fact]
    public void PressedStateFollowsThePointerAndSpeedUpTextHidesWhenDisabled()
    {
        Play.NewRun();
        ButtonWithPressedState button = Play.Object<ButtonWithPressedState>("Button");
        button.OnPointerDown(new PointerEventData());
        Assert.True(button.Pressed);
        button.OnPointerUp(new PointerEventData());
        Assert.False(button.Pressed);

        BuildingVisualItemSpeedUpTextController speedUp = Play.Object<BuildingVisualItemSpeedUpTextController>("SpeedUp", typeof(CanvasGroup));
        speedUp.PlaySpeedUpAnimation();
        speedUp.gameObject.SetActive(false);

        // Disabling the object right after the animation starts leaves the animator in SpeedUp
        // while the canvas group's alpha drops to 0.
        Assert.True(Play.Inspected<Animator>(speedUp, "animator").GetCurrentAnimatorStateInfo(0).IsName("SpeedUp"));
        Assert.Equal(0f, speedUp.GetComponent<CanvasGroup>().alpha);
    }

    [Fact]
    public void RandomPicksStayInTheListAvoidTheExcludedOneAndFollowTheWeights()
    {
        Play.NewRun();
        List<string> list = new List<string> { "a", "b", "c" };
        string[] array = { "x", "y" };
        Assert.All(Enumerable.Range(0, 200), _ => Assert.Contains(list.RandomElement(), list));
        Assert.All(Enumerable.Range(0, 200), _ => Assert.Contains(array.RandomElement(), array));
        // The excluded element never appears in 200 draws.
        Assert.All(Enumerable.Range(0, 200), _ => Assert.NotEqual("b", list.RandomElementExcluding("b")));

        List<ObjectWithProbability<string>> weights = new List<ObjectWithProbability<string>>
        {
            new ObjectWithProbability<string>("rare", 1), new ObjectWithProbability<string>("common", 3)
        };
        int common = Enumerable.Range(0, 10000).Count(_ => weights.RandomWithProbability() == "common");
        // Weights 1 and 3 should give about 7500 common picks out of 10000. The ±300 band allows
        // for random spread.
        Assert.InRange(common, 7200, 7800);

        // An empty list returns null and logs an error instead of throwing.
        Assert.Null(new List<ObjectWithProbability<string>>().RandomWithProbability());
        Assert.Contains("Error: RandomIndex exception", Play.Log);
    }

    [Fact]
    public void LocalizingAppliesEachModifierForTheLanguageAndNothingWithoutModifiers()
    {
        Play.Start();
        TMPro.TextMeshProUGUI title = EngineHost.Find("LocalizedTitle/text").GetComponent<TMPro.TextMeshProUGUI>();

        I2.Loc.LocalizationManager.CurrentLanguageCode = "de";
        // Setting the language applies that language's modifier right away: de gives size 30 and
        // pl gives size 36.
        Assert.Equal(30f, title.fontSize);
        I2.Loc.LocalizationManager.CurrentLanguageCode = "pl";
        Assert.Equal(36f, title.fontSize);

        // An object without modifiers only has to get through OnLocalize without throwing.
        Play.Object<OnLocalizeDisposer>("Unmodified").OnLocalize();
    }

    [Fact]
    public void CountryCodeAndDebugWorldIdAreNormalised()
    {
        LocalizeFontSizeModifier modifier = new LocalizeFontSizeModifier();
        EngineHost.SetSerialized(modifier, "countryCode", LocalizationHelper.LanguageCode.en_US);
        // The enum's underscore becomes the hyphen of the language tag.
        Assert.Equal("en-US", modifier.CountryCode);

        DebugDisplayWordInGame.ChangeWorldID(9);
        // The world id is clamped to the range 0 to 5: 9 becomes 5 and -1 becomes 0.
        Assert.Equal(5, DebugDisplayWordInGame.debugDisplayWorldID);
        DebugDisplayWordInGame.ChangeWorldID(-1);
        Assert.Equal(0, DebugDisplayWordInGame.debugDisplayWorldID);
    }

    [Fact]
    public void SettingOneCoordinateKeepsTheOthers()
    {
        Play.NewRun();
        Transform transform = Play.Object<Rotate>("Object").transform;
        transform.position = new Vector3(1, 2, 3);

        // Each call replaces one coordinate, so (1, 2, 3) becomes (7, 2, 9).
        transform.SetPositionX(7);
        transform.SetPositionZ(9);

        Assert.Equal(new Vector3(7, 2, 9), transform.position);
    }
}
