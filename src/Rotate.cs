/*
 * Spins the object about its local Z axis by -speed degrees per second, independent of frame rate.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
    [SerializeField]
    private float speed = 1;

    private void Update()
    {
        transform.Rotate(0, 0, -speed * Time.deltaTime);
    }
}
