/*
 * On devices with an iPhone notch, applies the serialized top and bottom padding to a horizontal
 * layout group and rebuilds the layout.
 */
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

public class PaddingOnIphoneX : MonoBehaviour {

    [SerializeField] [Required]
    HorizontalLayoutGroup layout;

    [SerializeField] int top;
    [SerializeField] int bottom;

    void Awake() {
        if (PlatformRecognition.HasIphoneNotch) {
            // RefreshPadding is passed to CallAfterFrames with a count of 3.
            this.CallAfterFrames(RefreshPadding, 3);
        }
    }

    void RefreshPadding() {
        RectOffset padding = layout.padding;
        padding.top = top;
        padding.bottom = bottom;
        // The padding is assigned back through the property before the rebuild.
        layout.padding = padding;
        LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>());
    }
    
}
