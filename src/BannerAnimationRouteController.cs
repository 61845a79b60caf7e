/*
 * Exposes an inspector-assigned animator controller read-only to other components.
 */
using UnityEngine;

public class BannerAnimationRouteController : MonoBehaviour
{
	[SerializeField]
	private RuntimeAnimatorController animationController;

	public RuntimeAnimatorController AnimationController => animationController;
}
