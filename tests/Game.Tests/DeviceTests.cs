/*
 * Checks that the render texture pool reuses textures by size, checks the database suffix names,
 * and checks that this machine gets no notch padding and can call the review request.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DeviceTests
{
    [Fact]
    public void RenderTexturesArePooledBySize()
    {
        Play.Start();
        RenderTexturesPool pool = RenderTexturesPool.Instance;

        RenderTexture first = pool.Acquire(new Vector2Int(64, 32), "Preview");
        Assert.Equal("Preview 64x32", first.name);
        pool.Return(first);
        Assert.Equal("InPool 64x32", first.name);

        // A returned texture is handed out once again, and the next acquire of the same size makes
        // a new one.
        Assert.Same(first, pool.Acquire(new Vector2Int(64, 32)));
        Assert.NotSame(first, pool.Acquire(new Vector2Int(64, 32)));
        // Returning a texture of a size the pool never gave out throws.
        Assert.ThrowsAny<ArgumentOutOfRangeException>(() => pool.Return(new RenderTexture(8, 8, 32)));
    }

    [Fact]
    public void SuffixesNameTheWorldAndVariantAndThisMachineHasNoNotchNorNativeReview()
    {
        Play.Start();
        GameObject topBar = EngineHost.Find("TopBar");
        EngineHost.SetSerialized(topBar.GetComponent<PaddingOnIphoneX>(), "top", 50);
        Play.Frames(5);

        Assert.Equal("_World3", Names.DBSuffix.GetWorldDBSuffix(3));
        Assert.Equal("_v2", Names.DBSuffix.GetEconomyExperimentVariantDBSuffix(2));
        // The top padding set to 50 is not applied, even after five frames.
        Assert.Equal(0, EngineHost.Find("TopBar/layout").GetComponent<HorizontalLayoutGroup>().padding.top);
        NativeReviewRequest.RequestReview();
    }
}
