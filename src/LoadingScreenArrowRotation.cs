/*
 * Spins the object about its local Z axis by speed degrees per second.
 */
using UnityEngine;

public class LoadingScreenArrowRotation : MonoBehaviour
{
    [SerializeField]
    private float speed = -90.0f;

    private void Update()
    {
        transform.Rotate(0, 0, speed * Time.deltaTime);
    }
}
