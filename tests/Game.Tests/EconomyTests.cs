/*
 * Checks the idle economy through the core's UIReader and UIWriter: pay for time away and between
 * frames, progress kept over a restart, how Cash is shown, premium products, the core clock driven
 * with explicit times, and the debug buttons. The time away comes from a tick count in the stored
 * player data. Tests that set it therefore call Play.NewRun, write the value, and only then call
 * Program.Start.
 */
using System;
using System.Threading;
using IdleCore;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EconomyTests
{
    private static UIReader Reader => IdleCoreManager.Instance.UIReader;

    private static UIWriter Writer => IdleCoreManager.Instance.UIWriter;

    /// <summary>
    /// Must be written after NewRun and before the core starts, because the start reads it.
    /// </summary>
    private static void SaveLastCalculationTime(DateTime time)
    {
        StoredData.PlayerData["CurrentCycleProgress"]["LAST_CALCULATION_TIME_KEY"] = time.Ticks;
    }

    [Fact]
    public void TheTimeAwayIsPaidAtTheStartAndASavedTimeInTheFuturePaysNothing()
    {
        string dataDir = Play.Start();
        double saved = Reader.GetCurrentCash().Value;
        Application.Quit();

        Play.NewRun(dataDir);
        SaveLastCalculationTime(DateTime.UtcNow - TimeSpan.FromHours(2));
        Program.Start();

        // Two hours are 7200 seconds, and the cash rise must match that within one, so the income
        // at this start is one per second.
        Assert.InRange(Reader.GetCurrentCash().Value - saved, 7200, 7201);
        Assert.InRange(Reader.GetOfflineTime().TotalSeconds, 7200, 7201);
        saved = Reader.GetCurrentCash().Value;
        Application.Quit();

        Play.NewRun(dataDir);
        SaveLastCalculationTime(DateTime.UtcNow + TimeSpan.FromHours(1));
        Program.Start();

        Assert.Equal(saved, Reader.GetCurrentCash().Value);
    }

    [Fact]
    public void EachFramePaysTheTimeSinceThePreviousAsSessionIncome()
    {
        Play.Start();
        double cash = Reader.GetCurrentCash().Value;
        double session = Reader.GetCurrentSessionIncome().Value;

        Thread.Sleep(200);
        Play.Frames(1);

        double paid = Reader.GetCurrentCash().Value - cash;
        // A 200 ms sleep plus one frame must pay 0.2 to 0.6 seconds of total income, which leaves
        // room for the frame's own time. The start's frame left session income near zero.
        Assert.InRange(paid, 0.2 * Reader.GetTotalIncomes(true).Value, 0.6 * Reader.GetTotalIncomes(true).Value);
        Assert.Equal(paid, Reader.GetCurrentSessionIncome().Value - session, 6);
        Assert.InRange(session, 0, 0.1);
    }

    [Fact]
    public void ARestartKeepsTheProgress()
    {
        string dataDir = Play.Start();
        Writer.AddPremiumCash(100);
        Writer.TryBuyPremiumProduct(PremiumShopProduct.PocketBooster);
        DebugMethods.GoToWorld(1);
        Play.Frames(1);
        double cash = Reader.GetCurrentCash().Value;
        Application.Quit();

        Play.Start(dataDir);

        Assert.Equal(1, Reader.GetCurrentWorldID());
        Assert.Equal(1, CachedPlayerData.WorldID);
        // World 1 pays 100 a second without boosters, so 200 here is the first booster level
        // doubling it. The 80 premium left means that level cost 20.
        Assert.Equal("80", Reader.GetCurrentPremiumCash().ToString());
        Assert.Equal(1, Reader.GetPocketBoosterLevel());
        Assert.Equal(200, Reader.GetTotalIncomes(true).Value);
        Assert.True(Reader.GetCurrentCash().HasAmmount(cash));
    }

    [Fact]
    public void CashShowsItsSizeAndComparesAmounts()
    {
        ValueAsString Shown(double value) => new Cash(value).ValueAsString();

        // 999.999 shows as 999.99 and 41.9 as 41, so digits are cut, not rounded. After K, M, B
        // and T come two-letter suffixes from aa, each three digits further on, so 1e93 is ba.
        Assert.Equal(("999.99", ""), (Shown(999.999).value, Shown(999.999).suffix));
        Assert.Equal(("1.23", "K", 3), (Shown(1234).value, Shown(1234).suffix, Shown(1234).exponent));
        Assert.Equal(("1.15", "M"), (Shown(1150000).value, Shown(1150000).suffix));
        Assert.Equal("B", Shown(2e9).suffix);
        Assert.Equal("T", Shown(2e12).suffix);
        Assert.Equal("aa", Shown(2e15).suffix);
        Assert.Equal("ab", Shown(2e18).suffix);
        Assert.Equal("ba", Shown(2e93).suffix);
        Assert.True(new Cash(10).HasAmmount(10));
        Assert.False(new Cash(9.99).HasAmmount(10));
        Assert.Equal("41", new Cash(41.9).ToString());
    }

    [Fact]
    public void PremiumProductsAreChargedAndApplied()
    {
        Play.Start();
        int incomeEvents = 0;
        Action count = () => incomeEvents++;
        CoreEventsUnityImpl.OnTotalIncomesChangedAction += count;
        double income = Reader.GetTotalIncomes(true).Value;

        Writer.AddPremiumCash(10);
        Writer.TryBuyPremiumProduct(PremiumShopProduct.PocketBooster);
        // 10 premium is not enough for the booster, so nothing is charged or bought.
        Assert.Equal("10", Reader.GetCurrentPremiumCash().ToString());

        Writer.AddPremiumCash(1000);
        Writer.TryBuyPremiumProduct(PremiumShopProduct.PocketBooster);
        Writer.TryBuyPremiumProduct(PremiumShopProduct.PocketBooster);
        Assert.Equal(2, Reader.GetPocketBoosterLevel());
        Assert.Equal(4 * income, Reader.GetTotalIncomes(true).Value);
        // From 1010, the first level's 20 and the second's 40 leave 950, and two levels give four
        // times the income.
        Assert.Equal("950", Reader.GetCurrentPremiumCash().ToString());

        Writer.TryBuyPremiumProduct(PremiumShopProduct.ExtraEngineers);
        Assert.Equal(4 * income * 1.2, Reader.GetTotalIncomes(true).Value, 6);

        double cash = Reader.GetCurrentCash().Value;
        Writer.TryBuyPremiumProduct(PremiumShopProduct.TimeSkipper);
        // TimeSkipper pays seven days, 7 × 86400 seconds, of the current income at once.
        Assert.Equal(cash + 7 * 86400 * Reader.GetTotalIncomes(true).Value, Reader.GetCurrentCash().Value, 3);
        Assert.Equal("725", Reader.GetCurrentPremiumCash().ToString());

        Writer.ClaimDoubleUpVideoBonus(500);
        Assert.Equal(cash + 7 * 86400 * Reader.GetTotalIncomes(true).Value + 500, Reader.GetCurrentCash().Value, 3);
        // There are exactly three income changes: the two booster levels and ExtraEngineers. The
        // failed buy, TimeSkipper and the video bonus raise none.
        Assert.Equal(3, incomeEvents);
        // The event is static, so the handler is removed before later tests run.
        CoreEventsUnityImpl.OnTotalIncomesChangedAction -= count;
    }

    [Fact]
    public void TheClockPaysAwayTimeFirstThenSessionTimeAndNothingForTimeGoneBack()
    {
        Play.Start();
        DateTime saved = DateTime.UtcNow;
        SaveLastCalculationTime(saved);
        // Builds a second core over the same stored data, whose clock the test drives with
        // explicit times instead of frames.
        CoreBuilder core = new CoreBuilder(new CoreEventsUnityImpl());
        UIReader reader = core.GetUIReader();
        double cash = reader.GetCurrentCash().Value;

        // Starting 100 seconds after the saved time pays those seconds as offline income, at one
        // per second here.
        core.GetClock_TestOnly().Start_TestOnly(saved.AddSeconds(100));
        Assert.Equal(cash + 100, reader.GetCurrentCash().Value, 6);
        Assert.Equal(100, reader.GetOfflineIncome().Value, 6);
        Assert.Equal(0, reader.GetCurrentSessionIncome().Value);

        core.GetClock_TestOnly().TriggerCore_TestOnly(saved.AddSeconds(110));
        core.GetClock_TestOnly().TriggerCore_TestOnly(saved.AddSeconds(105));
        // Trace: 100 to 110 pays 10, going back to 105 pays nothing, and 105 to 106 pays 1. The
        // clock counts on from the earlier time, giving 11 of session income and 111 in all.
        core.GetClock_TestOnly().TriggerCore_TestOnly(saved.AddSeconds(106));

        Assert.Equal(11, reader.GetCurrentSessionIncome().Value, 6);
        Assert.Equal(cash + 111, reader.GetCurrentCash().Value, 6);
    }

    [Fact]
    public void TheDebugButtonsGoToAWorldAndDeleteTheSavedData()
    {
        Play.Start();
        GameObject button = EngineHost.Find("GoToWorldButton");
        void GoTo(string text)
        {
            EngineHost.Find("GoToWorldButton/worldIDtext").GetComponent<Text>().text = text;
            EngineHost.Find("GoToWorldButton").GetComponent<GoToWorldButtonController>().OnClick();
            // One frame lets the world change take effect, and the rebuilt scene holds a new
            // button object.
            Play.Frames(1);
        }

        GoTo("1");
        Assert.NotSame(button, EngineHost.Find("GoToWorldButton"));
        Assert.Equal(1, Reader.GetCurrentWorldID());
        Assert.Equal(100, Reader.GetTotalIncomes(true).Value);
        Assert.Equal(1e12, DBs.CommonWorldSettings.WorldSettings[CachedPlayerData.WorldID].NextWorldUnlockCost);
        // The text 9 leaves the world at 1, while text that is not a number, such as first, gives
        // world 0.
        GoTo("9");
        Assert.Equal(1, CachedPlayerData.WorldID);
        GoTo("first");
        Assert.Equal(0, CachedPlayerData.WorldID);

        string dataDir = Play.Start();
        Writer.AddPremiumCash(100);
        EngineHost.Find("PrefsResetButton").GetComponent<PrefsResetButtonController>().OnClick();
        // The reset asks the host to quit. The restart in the same folder is then a first run with
        // no premium cash.
        Assert.True(EngineHost.QuitRequested);
        Play.Start(dataDir);

        Assert.True(DeviceData.IsFirstGameRun);
        Assert.Equal("0", Reader.GetCurrentPremiumCash().ToString());
    }
}
