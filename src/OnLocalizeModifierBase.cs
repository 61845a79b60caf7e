/*
 * Base component for anything a disposer list adjusts on localization.
 */
using UnityEngine;

public abstract class OnLocalizeModifierBase : MonoBehaviour
{
    public abstract void ApplyLocalizationModifier();
}
