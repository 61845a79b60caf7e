/*
 * Fades a CanvasGroup by mapping the animation phase through a curve and lerping alpha between
 * from and to.
 */
using UnityEngine;

public class CanvasGroupAnimation : BaseAnimation
{
    [SerializeField] private CanvasGroup canvasGroup;
    [SerializeField] private AnimationCurve alphaCurve;
    [SerializeField] private float from;
    [SerializeField] private float to;
    private bool firstInit = true;

    /// <summary>
    /// Seeds phase from ownPhase on the first call only, so later Init calls keep the current
    /// phase.
    /// </summary>
    protected override void Init()
    {
        if (firstInit)
        {
            phase = ownPhase;
            firstInit = false;
        }
    }

    protected override void Restart()
    {
        base.Restart();
    }

    /// <summary>
    /// For example, a curve value of 0.5 with from 0 and to 1 gives alpha 0.5.
    /// </summary>
    protected override void Calculate(float phase)
    {
        canvasGroup.alpha = Mathf.Lerp(from, to, alphaCurve.Evaluate(phase));
    }
}
