using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The look of a 3D button. Each frame it asks whether the button should be active; when the
/// answer, or the press, changes, the button takes its active, clicked or disabled material, its
/// texts the theme's colours for the state, and the state change is reported.
/// </summary>
public abstract class UI3DButtonVisuals : MonoBehaviour
{
    [SerializeField] private Image buttonImage;
    [SerializeField] private ButtonWithPressedState button;
    [SerializeField] private List<TextWithShadowEntry> texts;

    private bool initialized;
    private Func<bool> shouldBeActive;
    private Action<bool, UITheme> onStateChanged;
    private bool showPressedState;
    private bool? shownActive;
    private bool shownPressed;

    /// <summary>
    /// Without shouldBeActive the button is always active; showPressedState false keeps the active
    /// material while it is pressed.
    /// </summary>
    public void Init(Func<bool> shouldBeActive = null, Action<bool, UITheme> onStateChanged = null, bool showPressedState = true)
    {
        this.shouldBeActive = shouldBeActive;
        this.onStateChanged = onStateChanged;
        this.showPressedState = showPressedState;
        shownActive = null;
        initialized = true;
    }

    private void Update()
    {
        if (!initialized)
        {
            return;
        }
        bool active = shouldBeActive == null || shouldBeActive();
        bool pressed = showPressedState && button.Pressed;
        if (active == shownActive && pressed == shownPressed)
        {
            return;
        }

        shownPressed = pressed;
        button.interactable = active;
        buttonImage.material = MaterialsFactory.Instance.GetGlobalMaterial(
            !active ? GetDisabledButtonMaterialType() : pressed ? GetClickedButtonMaterialType() : GetActiveButtonMaterialType());
        if (active == shownActive)
        {
            return;
        }

        shownActive = active;
        UITheme theme = UIThemeDB.CurrentTheme;
        TextWithShadowColorMethods colors = GetTextWithShadowColorMethods();
        foreach (TextWithShadowEntry text in texts)
        {
            text.NormalText.color = active ? colors.getActiveNormalColor(theme) : colors.getInactiveNormalColor(theme);
            if (text.ShadowText != null)
            {
                text.ShadowText.color = active ? colors.getActiveShadowColor(theme) : colors.getInactiveShadowColor(theme);
            }
        }
        onStateChanged?.Invoke(active, theme);
    }

    protected abstract GlobalMaterialType GetActiveButtonMaterialType();

    protected abstract GlobalMaterialType GetClickedButtonMaterialType();

    protected abstract GlobalMaterialType GetDisabledButtonMaterialType();

    protected abstract TextWithShadowColorMethods GetTextWithShadowColorMethods();
}
