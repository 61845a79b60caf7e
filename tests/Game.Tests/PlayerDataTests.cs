/*
 * Checks that the experiment variants and the saved premium-currency transactions survive from one
 * run to the next. The first two tests start the game, quit, and start again on the same data
 * directory, so the second run has to read what the first one stored. Saved player data is edited
 * between NewRun and Program.Start to feed the game a bad or missing entry. The last test
 * round-trips a transaction through SimpleJSON without starting the game.
 */
using SimpleJSON;
using UnityEngine;
using Xunit;

public class PlayerDataTests
{
    [Fact]
    public void TheFirstRunAssignsVariantsTheNextRunReadsThemBackAndOneThatDoesNotParseIsAssignedAgain()
    {
        string dataDir = Play.Start();
        EconomyVariant economy = EconomyExperiments.Variant;
        NotificationExperimentVariant notifications = NotificationExperiment.Variant;
        Application.Quit();

        // The second run enables the economy experiment, but the asserts below expect it to keep
        // the variants saved by the first run rather than draw new ones.
        Play.Start(dataDir, "{\"EconomyExperimentEnabled\": \"true\"}");

        Assert.Equal(EconomyVariant.V1, economy);
        Assert.NotEqual(NotificationExperimentVariant.None, notifications);
        Assert.False(DeviceData.IsFirstGameRun);
        Assert.Equal(economy, EconomyExperiments.Variant);
        Assert.Equal(notifications, NotificationExperiment.Variant);

        Application.Quit();
        Play.NewRun(dataDir);
        // The value is edited after NewRun has loaded the data and before Program.Start reads it.
        // The test then expects exactly one logged parse failure, no exception, and V1 as the
        // variant.
        StoredData.PlayerData["CloudData"]["ECONOMY_EXPERIMENT_VARIANT_KEY"] = "abc";
        Program.Start();
        Play.Frames(2);

        Assert.Single(Play.Log, l => l.Contains("Economy experiment variant variable parsing failed!"));
        Assert.DoesNotContain(Play.Log, l => l.Contains("Exception"));
        Assert.Equal(EconomyVariant.V1, EconomyExperiments.Variant);
    }

    [Fact]
    public void AnEnabledEconomyExperimentDrawsAVariantAndAPlayerWhoIsNotNewGetsDefaultNotifications()
    {
        string dataDir = Play.Start(remoteConfig: "{\"EconomyExperimentEnabled\": \"true\"}");
        Assert.Contains(EconomyExperiments.Variant, new[] { EconomyVariant.V1, EconomyVariant.V2, EconomyVariant.V3, EconomyVariant.V4 });
        Application.Quit();

        Play.NewRun(dataDir);
        // With the saved player data deleted while the device data is kept, the test expects
        // Default to be chosen and written back to the cloud data instead of a fresh draw.
        PlayerPrefs.DeleteKey("PlayerData");
        Program.Start();

        Assert.Equal(NotificationExperimentVariant.Default, NotificationExperiment.Variant);
        Assert.Equal((int)NotificationExperimentVariant.Default, StoredData.CloudData.NotificationExperimentVariant);
    }

    [Fact]
    public void ATransactionComesBackFromSavedDataAndAMissingKeyReadsItsDefault()
    {
        PremiumCurrencyTransaction transaction = new PremiumCurrencyTransaction { Guid = "3f2a", Amount = 550 };
        JSONObject saved = new JSONObject();
        saved["transaction"] = transaction.ToJSON();

        PremiumCurrencyTransaction loaded = new PremiumCurrencyTransaction(JSON.Parse(saved.ToString()), "transaction");
        // This saved object has no guid key, so Guid must fall back to its default while Amount
        // still reads 7.
        PremiumCurrencyTransaction partial = new PremiumCurrencyTransaction(JSON.Parse("{\"transaction\": {\"AMOUNT_KEY\": 7}}"), "transaction");

        Assert.Equal("3f2a", loaded.Guid);
        Assert.Equal(550, loaded.Amount);
        Assert.Equal("", partial.Guid);
        Assert.Equal(7, partial.Amount);
    }
}
