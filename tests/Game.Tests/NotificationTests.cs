/*
 * Checks the notification system: assets fetched over HTTP from a local test server into files and
 * stored JSON, and a pending folder retried at the next start. It also covers random picks
 * weighted by each record's Probability, notifications scheduled by experiment variant and remote
 * config, and keys that change the language. Downloads take real time across frames, so those
 * tests wait with Play.FramesUntil.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using I2.Loc;
using Notifications;
using UnityEngine;
using Xunit;

public class NotificationTests
{
    /// <summary>
    /// Looked up anew on each use, so it follows the scene of the current run.
    /// </summary>
    private static NotificationData Data => EngineHost.Find("NotificationAssets").GetComponent<NotificationData>();

    private static string PicturePath(string name) => Path.Combine(Application.persistentDataPath, name);

    [Fact]
    public void AssetsDownloadOnceAndAFolderWhoseJsonFailedIsRetriedAtTheNextStart()
    {
        using TestServer server = new TestServer();
        string remote = "{\"NotificationAssetsURL\": \"" + server.Url + "notification\"}";
        // Assets sit under the NotificationAssetsURL, then idle, then the folder: a JSON list of
        // records and two pictures.
        server.Files["/notification/idle/week1/notification.json"] = Encoding.UTF8.GetBytes("[{\"Title\": \"Hi\", \"Message\": \"Come back\", \"Probability\": 1}]");
        server.Files["/notification/idle/week1/big_picture.png"] = new byte[] { 1 };
        server.Files["/notification/idle/week1/background_picture.png"] = new byte[] { 2 };
        string dataDir = Play.Start(remoteConfig: remote);

        Data.DownloadAssets("week1");
        Play.FramesUntil(() => File.Exists(PicturePath("big_picture.png")) && File.Exists(PicturePath("background_picture.png")) && Data.IsDownloaded());
        Data.DownloadAssets("week1");
        Play.Frames(5);

        // Asking again for an already downloaded folder makes no second request.
        Assert.Equal(1, server.Requests["/notification/idle/week1/notification.json"]);
        Assert.Equal(new byte[] { 1 }, File.ReadAllBytes(PicturePath("big_picture.png")));

        Data.DownloadAssets("week2");
        Play.FramesUntil(() => Play.Log.Any(l => l.StartsWith("Warning: NotificationAssets: Cannot download json 404")));
        // The failed folder is kept as pending, and IsDownloaded is false.
        Assert.Equal("week2", DeviceData.NotifFolderToDownload);
        Assert.False(Data.IsDownloaded());
        Application.Quit();

        server.Files["/notification/idle/week2/notification.json"] = Encoding.UTF8.GetBytes("[{\"Title\": \"Hey\", \"Message\": \"Week two\", \"Probability\": 1}]");
        // Restarting in the same data folder retries week2 now that its JSON exists, then clears
        // the pending name.
        Play.Start(dataDir, remote);
        Play.FramesUntil(() => Data.IsDownloaded());
        Assert.Equal("week2", DeviceData.NotifLastDownloadedFolder);
        Assert.Equal("", DeviceData.NotifFolderToDownload);

        Data.DisableAllNotifications();
        Assert.Equal("", DeviceData.NotificationJsonString);
        // Disabling clears the stored JSON and deletes both pictures.
        Assert.False(File.Exists(PicturePath("big_picture.png")) || File.Exists(PicturePath("background_picture.png")));
    }

    [Fact]
    public void RecordsArePickedByWeightAndIncompleteOrBadJsonIsSkipped()
    {
        Play.Start();
        Assert.Null(Data.GetRandomData());

        DeviceData.NotificationJsonString = "[{\"Title\": \"A\", \"Message\": \"a\", \"Probability\": 1}, {\"Title\": \"B\", \"Message\": \"b\", \"Probability\": 3},"
            + " {\"Title\": \"C\", \"Message\": \"c\", \"Probability\": \"6\"}, {\"Title\": \"D\", \"Probability\": 90}]";
        // D lacks a Message and is skipped, while C's Probability given as a string still counts.
        // The weights are therefore 1, 3 and 6 of 10: about 1000, 3000 and 6000 of 10000 picks.
        Dictionary<string, int> picks = Enumerable.Range(0, 10000).GroupBy(_ => Data.GetRandomData().Value.title).ToDictionary(g => g.Key, g => g.Count());

        Assert.Equal(new[] { "A", "B", "C" }, picks.Keys.OrderBy(k => k));
        Assert.InRange(picks["A"], 800, 1200);
        Assert.InRange(picks["B"], 2700, 3300);
        Assert.InRange(picks["C"], 5600, 6400);
        Assert.True(Data.IsDownloaded());

        // An object instead of a list gives a parse warning, no record, and IsDownloaded false.
        DeviceData.NotificationJsonString = "{\"Title\": \"A\"}";
        Assert.Null(Data.GetRandomData());
        Assert.False(Data.IsDownloaded());
        Assert.Contains(Play.Log, l => l.StartsWith("Warning: JSON Parse Problem"));
    }

    [Fact]
    public void NotificationsAreScheduledForEachTimeInTheirVariantsTexts()
    {
        Play.NewRun();
        // Set between NewRun and Program.Start so that the start uses this variant.
        StoredData.CloudData.NotificationExperimentVariant = (int)NotificationExperimentVariant.Default;
        Program.Start();
        DeviceData.NotificationJsonString = "[{\"Title\": \"Downloaded\", \"Message\": \"text\", \"Probability\": 1}]";

        LocalNotificationController.Instance.Reschedule();

        Assert.Equal(5, DeviceNotifications.Scheduled.Count);
        Assert.All(DeviceNotifications.Scheduled, n => Assert.Equal("Your city is waiting", n.Title));
        // The Default variant schedules five notifications with its own title and ignores the
        // downloaded record. The first fires about a day, 86400 seconds, ahead.
        Assert.InRange((DeviceNotifications.Scheduled[0].FireTime - DateTime.Now).TotalSeconds, 86390, 86400);

        string dataDir = Play.NewRun(remoteConfig: "{\"LocalNotificationSeconds\": \"60;120\"}");
        StoredData.CloudData.NotificationExperimentVariant = (int)NotificationExperimentVariant.NewNotifications;
        Program.Start();
        DeviceData.NotificationJsonString = "[{\"Title\": \"Downloaded\", \"Message\": \"text\", \"Probability\": 1}]";
        LocalNotificationController.Instance.Reschedule();

        // Two times in LocalNotificationSeconds give two notifications, and this variant uses the
        // downloaded title.
        Assert.Equal(new[] { "Downloaded", "Downloaded" }, DeviceNotifications.Scheduled.Select(n => n.Title));

        Play.Start(dataDir, "{\"EnableNotifications\": \"false\"}");
        LocalNotificationController.Instance.Reschedule();
        // EnableNotifications set to false in the remote config leaves nothing scheduled.
        Assert.Empty(DeviceNotifications.Scheduled);
    }

    [Fact]
    public void LanguageKeysStepThroughTheLanguagesAndRescheduleInTheNewOne()
    {
        Play.Start();
        List<string> codes = new List<string>();
        foreach (KeyCode key in new[] { KeyCode.W, KeyCode.W, KeyCode.W, KeyCode.Q })
        {
            EngineHost.PressKey(key);
            Play.Frames(1);
            codes.Add(LocalizationManager.CurrentLanguageCode);
        }

        // Each W moves one language on, here to pl, de, then en-US, and Q moves one back to de.
        // Scheduling follows the change, as the German title shows.
        Assert.Equal(new[] { "pl", "de", "en-US", "de" }, codes);
        Assert.Equal("Deine Stadt wartet", DeviceNotifications.Scheduled[0].Title);
    }
}
