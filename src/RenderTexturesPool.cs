/*
 * Keeps a pool of render textures, moving each between the available and inUse lists as it is
 * acquired and returned, and creating a texture only when none of the available ones matches the
 * requested size.
 */
using System.Collections.Generic;
using UnityEngine;

public class RenderTexturesPool : Singleton<RenderTexturesPool> {

    public List<RenderTexture> available;
    public List<RenderTexture> inUse;

    protected override void Awakened() {
        available = new List<RenderTexture>();
        inUse = new List<RenderTexture>();
    }

    public RenderTexture Acquire(Vector2Int size, string name = "Acquired") {
        RenderTexture rt = GetFromPool(size);
        rt.name = $"{name} {rt.width}x{rt.height}";
        return rt;
    }

    /// <summary>
    /// rt must currently be in inUse; otherwise IndexOf gives -1 and RemoveAt throws.
    /// </summary>
    public void Return(RenderTexture rt) {
        rt.name = $"InPool {rt.width}x{rt.height}";
        int index = inUse.IndexOf(rt);
        inUse.RemoveAt(index);
        available.Add(rt);
    }

    /// <summary>
    /// Takes the first available texture with matching width and height; otherwise Spawn appends a
    /// new one, which is why it is at index Count-1.
    /// </summary>
    RenderTexture GetFromPool(Vector2Int size) {
        for (int i = 0; i < available.Count; i++) {
            if (available[i].width == size.x && available[i].height == size.y) {
                return AquireFromIndex(i);
            }
        }
        Spawn(size);
        return AquireFromIndex(available.Count-1);
    }

    private RenderTexture AquireFromIndex(int index) {
        RenderTexture rt = available[index];
        available.RemoveAt(index);
        inUse.Add(rt);
        return rt;
    }

    void Spawn(Vector2Int size) {
        // The new texture has a 32-bit depth buffer.
        RenderTexture newRT = new RenderTexture(size.x, size.y, 32);
        available.Add(newRT);
    }
}
