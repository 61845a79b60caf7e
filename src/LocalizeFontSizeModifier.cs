/*
 * Serializable per-language font size entry, keyed by the inherited language code.
 */
using UnityEngine;

[System.Serializable]
public class LocalizeFontSizeModifier : LocalizeModifierBase
{
    [SerializeField] public float fontSize;
}
