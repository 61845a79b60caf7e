/*
 * Plays the animator's SpeedUp state on request; disabling the object sets its CanvasGroup alpha
 * to zero.
 */
using Sirenix.OdinInspector;
using UnityEngine;

public class BuildingVisualItemSpeedUpTextController : MonoBehaviour
{
	[RequiredAttribute]
	[SerializeField]
	private Animator animator;

	private const string SPEED_UP_STATE_NAME = "SpeedUp";

	public void PlaySpeedUpAnimation ()
	{
		animator.Play (SPEED_UP_STATE_NAME);
	}

	private void OnDisable ()
	{
		// Needs a CanvasGroup on the same GameObject.
		GetComponent<CanvasGroup> ().alpha = 0;
	}
}
