/*
 * Extension methods overwrite one axis of a transform's world position, rebuilding the Vector3
 * from the two current axes because position returns a struct copy.
 */
using UnityEngine;

public static class TransformExt
{
    public static void SetPositionX(this Transform transform, float x)
    {
        transform.position = new Vector3(x, transform.position.y, transform.position.z);
    }
    
    public static void SetPositionY(this Transform transform, float y)
    {
        transform.position = new Vector3(transform.position.x, y, transform.position.z);
    }

    public static void SetPositionZ(this Transform transform, float z)
    {
        transform.position = new Vector3( transform.position.x, transform.position.y, z);
    }
}
