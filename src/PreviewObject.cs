/*
 * Shows or hides the preview by enabling or disabling its UI Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class PreviewObject : MonoBehaviour
{
    public void SetVisible(bool visible)
    {
        GetComponent<Image>().enabled = visible;
    }
}
