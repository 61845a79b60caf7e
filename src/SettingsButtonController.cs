using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A button of the settings popup: a purple 3D button whose icon takes the world's colour.
/// </summary>
public abstract class SettingsButtonController : MonoBehaviour
{
    [SerializeField] protected Image icon;
    [SerializeField] protected UIPurpleSettings3DButtonVisuals buttonVisuals;

    public void Init(UIVisualInfo info)
    {
        buttonVisuals.Init();
        icon.color = info.SettingsButtonIconColor;
    }
}
