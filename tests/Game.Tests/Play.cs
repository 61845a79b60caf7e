using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the start does: each test is a new run in a new data folder, with scenes built
/// by the host and frames run by it. The log lines of the run are kept.
/// </summary>
internal static class Play
{
    private static StringWriter output = new StringWriter();

    /// <summary>The lines the run printed: log lines, and what the stand-ins print.</summary>
    public static IEnumerable<string> Log => output.ToString().Split(Environment.NewLine);

    /// <summary>
    /// Ends the running game and starts a new run, in the given data folder or a new one, with the
    /// given remote config file's content or none. As in a new process, the session's caches are empty.
    /// </summary>
    public static string NewRun(string dataDir = null, string remoteConfig = null)
    {
        EngineHost.Reset();
        foreach (Type type in new[] { typeof(DeviceData), typeof(StoredData) })
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic).Where(f => !f.IsLiteral))
            {
                field.SetValue(null, null);
            }
        }
        dataDir ??= Directory.CreateTempSubdirectory("game-test-").FullName;
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
        string remoteFile = null;
        if (remoteConfig != null)
        {
            remoteFile = Path.Combine(dataDir, "remote-config.json");
            File.WriteAllText(remoteFile, remoteConfig);
        }
        Environment.SetEnvironmentVariable("GAME_REMOTE_CONFIG", remoteFile);
        Console.SetOut(output = new StringWriter());
        return dataDir;
    }

    /// <summary>A new run started as the program starts: loading scene, then the game scene.</summary>
    public static string Start(string dataDir = null, string remoteConfig = null)
    {
        dataDir = NewRun(dataDir, remoteConfig);
        Program.Start();
        Frames(1);
        return dataDir;
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineHost.RunFrame();
        }
    }

    /// <summary>Runs frames at the engine's pace until the condition holds, for five seconds at most.</summary>
    public static void FramesUntil(Func<bool> condition)
    {
        for (int i = 0; i < 300 && !condition(); i++)
        {
            EngineHost.RunFrame();
            System.Threading.Thread.Sleep(TimeSpan.FromSeconds(Time.FrameStep));
        }
        Assert.True(condition());
    }

    /// <summary>Agrees to the EULA, which the first start shows over every other popup.</summary>
    public static void AgreeEula()
    {
        Get<UIEulaPopupManager>("EulaPopup").OnAgreeButton();
    }

    /// <summary>The component of the scene object at the path, such as "QuitPopup/holder".</summary>
    public static T Get<T>(string path)
    {
        return EngineHost.Find(path).GetComponent<T>();
    }

    public static string Text(string path)
    {
        return Get<TMPro.TMP_Text>(path).text;
    }

    /// <summary>Builds a scene of one object with these components and gives the last of them.</summary>
    public static T Object<T>(string name, params Type[] others) where T : Component
    {
        GameObject go = null;
        EngineHost.LoadScene(() =>
        {
            go = new GameObject(name);
            foreach (Type type in others)
            {
                go.AddComponent(type);
            }
            go.AddComponent<T>();
        });
        return go.GetComponent<T>();
    }

    public static T Inspected<T>(object target, string field)
    {
        return (T)FieldOf(target.GetType(), field).GetValue(target);
    }

    private static FieldInfo FieldOf(Type type, string field)
    {
        for (Type t = type; t != null; t = t.BaseType)
        {
            FieldInfo info = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info != null)
            {
                return info;
            }
        }
        throw new MissingFieldException(type.Name, field);
    }
}
