/*
 * Serializable local-position offset that can be blended between two instances for ratio-based
 * interpolation.
 */
using UnityEngine;

[System.Serializable]
public class RatioPositionInWorldData : RatioInterpolable<RatioPositionInWorldData>
{
    public Vector3 positionOffset;

    public RatioPositionInWorldData()
    {

    }

    /// <summary>
    /// Builds a new instance and leaves both inputs unchanged; Vector3.Lerp clamps factor to 0..1,
    /// so offsets (0,0,0) and (2,0,0) at 0.25 give (0.5,0,0).
    /// </summary>
    public RatioPositionInWorldData GetInterpolated(RatioPositionInWorldData d1, RatioPositionInWorldData d2, float factor)
    {
        RatioPositionInWorldData data = new RatioPositionInWorldData()
        {
            positionOffset = Vector3.Lerp(d1.positionOffset, d2.positionOffset, factor)
        };

        return data;
    }
}
