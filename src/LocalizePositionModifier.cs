/*
 * Per-language entry pairing a RectTransform with its anchored position for that language.
 */
using UnityEngine;

[System.Serializable]
public class LocalizePositionModifier : LocalizeModifierBase
{
    public RectTransform target;
    public Vector2 anchoredPosition;
}
