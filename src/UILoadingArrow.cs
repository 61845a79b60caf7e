/*
 * Spins this object about its Z axis by speed degrees per second.
 */
using UnityEngine;

public class UILoadingArrow : MonoBehaviour
{
    [SerializeField] private float speed;

    void Update()
    {
        transform.Rotate(0.0f, 0.0f, speed * Time.deltaTime);
    }
}
