using UnityEngine;

/// <summary>
/// Fortune wheel piece represents a image (child object) in a FortuneWheel
/// </summary>
public class FortuneWheelPiece : MonoBehaviour {
    /// <summary>
    /// Whole-number multiplier this segment applies to a reward; 2 unless set in the inspector.
    /// </summary>
    [SerializeField] private int multiplier = 2;

    public int Multiplier { get => multiplier; }
}
