/*
 * Per-language entry pairing a RectTransform with its size for that language.
 */
using UnityEngine;

[System.Serializable]
public class LocalizeSizeModifier : LocalizeModifierBase
{
    public RectTransform target;
    public Vector2 size;
}
