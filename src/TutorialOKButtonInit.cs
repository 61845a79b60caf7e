/*
 * Initializes the serialized 3D button visuals on Awake with null arguments.
 */
using UnityEngine;

public class TutorialOKButtonInit : MonoBehaviour {

    [SerializeField] private UI3DButtonVisuals button;

    private void Awake() {
        button.Init(null, null, false);
    }

}
