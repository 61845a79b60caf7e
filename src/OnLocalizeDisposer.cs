/*
 * Calls ApplyLocalizationModifier on each listed modifier in list order when OnLocalize runs, and
 * does nothing when the list is null or empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class OnLocalizeDisposer : MonoBehaviour
{
    [SerializeField] private List<OnLocalizeModifierBase> modifiers;

    public void OnLocalize()
    {
        if (modifiers != null && modifiers.Count > 0)
        {
            for (int i = 0; i < modifiers.Count; i++)
            {
                modifiers[i].ApplyLocalizationModifier();
            }
        }
    }
}
