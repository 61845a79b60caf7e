/*
 * Extension helpers pick random items from arrays and lists, through Unity's shared generator or a
 * passed System.Random, plus a weighted pick that walks cumulative ObjectWithProbability weights.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// ReSharper disable once CheckNamespace
public static class RandomExtensions
{
    public static T RandomElement<T>(this T[] list)
    {
        // The integer Range excludes its upper bound, so the index runs from 0 to Length-1.
        int random = UnityEngine.Random.Range(0, list.Length);
        return list[random];
    }
    
    public static T RandomElement<T>(this T[] list, System.Random random)
    {
        int arrayElement = random.Next(0, list.Length);
        return list[arrayElement];
    }
    
    public static T RandomElement<T>(this List<T> list)
    {
        int random = UnityEngine.Random.Range(0, list.Count);
        return list[random];
    }
    
    public static T RandomElement<T>(this List<T> list, System.Random random)
    {
        int arrayElement = random.Next(0, list.Count);
        return list[arrayElement];
    }
    
    /// <summary>
    /// Draws again while the pick equals the excluded value; a one-element list returns its element
    /// even when it is the excluded one.
    /// </summary>
    public static T RandomElementExcluding<T>(this List<T> list, T elementToExclude)
    {
        T randomElement;
        do
        {
            randomElement = list.RandomElement();
        } while (list.Count > 1 && randomElement.Equals(elementToExclude));

        return randomElement;
    }

    public static T RandomWithProbability<T>(this List<ObjectWithProbability<T>> probabilities)
    {
        float sum = 0f;
        foreach (ObjectWithProbability<T> probability in probabilities) sum += probability.probability;
        // Example: weights 1 and 3 give a sum of 4; a draw of 2.5 fails 2.5<=1, then passes 2.5<=4
        // and returns the second object.
        float random = UnityEngine.Random.Range(0f, sum);
        float current = 0f;
        for (int i = 0; i < probabilities.Count; i++)
        {
            if (random <= current + probabilities[i].probability) return probabilities[i].targetObject;
            current += probabilities[i].probability;
        }
        // Reached when no entry matched, such as an empty list.
        Debug.LogError("RandomIndex exception");
        return default(T);
    }

}

public class ObjectWithProbability<T>
{
    public T targetObject;
    public float probability;

    public ObjectWithProbability(T targetObject, float probability)
    {
        this.targetObject = targetObject;
        this.probability = probability;
    }
}
