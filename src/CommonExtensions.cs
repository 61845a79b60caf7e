using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class CommonExtensions
{
    public static void DebugLog(string message, string tag)
    {
        Debug.Log("[" + tag + "] " + message);
    }

    /// <summary>
    /// Runs the action once the given number of frames has passed.
    /// </summary>
    public static void CallAfterFrames(this MonoBehaviour behaviour, Action action, int frames)
    {
        behaviour.StartCoroutine(WaitFrames(action, frames));
    }

    private static IEnumerator WaitFrames(Action action, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            yield return null;
        }
        action();
    }

    /// <summary>
    /// Parses entries such as "V1-25;V2-75" into enum members with their weights; an entry that is
    /// not a member and a weight throws.
    /// </summary>
    public static List<ObjectWithProbability<TObj>> SplitToObjectWithProbabilities<TObj, TWeight>(this string text, char itemSeparator, char valueSeparator)
        where TObj : struct, Enum
    {
        return text.Split(itemSeparator).Select(item =>
        {
            string[] parts = item.Split(valueSeparator);
            if (parts.Length != 2)
            {
                throw new FormatException("Not an entry with a weight: " + item);
            }
            object weight = Convert.ChangeType(parts[1], typeof(TWeight), CultureInfo.InvariantCulture);
            return new ObjectWithProbability<TObj>(Enum.Parse<TObj>(parts[0]), Convert.ToSingle(weight, CultureInfo.InvariantCulture));
        }).ToList();
    }
}
