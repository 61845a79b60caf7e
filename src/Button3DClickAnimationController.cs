using UnityEngine;

/// <summary>
/// Whether a 3D button's click animation may play: only while the button is interactable.
/// </summary>
public class Button3DClickAnimationController : MonoBehaviour
{
    public bool Interactable { get; private set; }

    public void Init()
    {
        RefreshButtonState(true);
    }

    public void RefreshButtonState(bool interactable)
    {
        Interactable = interactable;
    }
}
