/*
 * Pulses the attached light's intensity smoothly between 0 and 1, one cycle every duration
 * seconds.
 */
using UnityEngine;

public class light_flickering : MonoBehaviour
{
	public Light lt;
	public float duration=1.0f;
	
	void Start()
	{
		lt = GetComponent<Light>();
	}
	
	void Update()
	{
		float phi = Time.time / duration * 2 * Mathf.PI;
		float amplitude = Mathf.Cos(phi) * 0.5F + 0.5F;
		lt.intensity = amplitude;
	}
}
