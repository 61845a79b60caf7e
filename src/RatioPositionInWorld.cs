/*
 * Positions the object at its initial local position plus an offset taken from interpolated ratio
 * data, recomputed on each visual refresh.
 */
using UnityEngine;

public class RatioPositionInWorld : RatioDependent<RatioPositionInWorldData>
{
    private Vector3 startPosition;

    protected override void Initialize()
    {
        // Stored once so each refresh sets start plus offset rather than adding to the current
        // position, which would drift.
        startPosition = this.transform.localPosition;

        base.Initialize();
    }

    /// <summary>
    /// A zero offset leaves the object exactly at its start position.
    /// </summary>
    protected override RatioPositionInWorldData GetDefaultData()
    {
        RatioPositionInWorldData data = new RatioPositionInWorldData()
        {
            positionOffset = Vector3.zero
        };

        return data;
    }

    protected override void RefreshVisuals()
    {
        RatioPositionInWorldData d = GetInterpolatedData();

        this.transform.localPosition = startPosition + d.positionOffset;
    }

}
