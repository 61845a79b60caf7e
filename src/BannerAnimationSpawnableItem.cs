/*
 * Spawns a fresh prefab instance under the given transform, optionally swaps its animator
 * controller for a random one from the list, plays it and returns the animation length.
 * OnAnimationEnd destroys that instance, so it needs PlayAnimation to have run first, because only
 * SpawnItem sets the animator field.
 */
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;

[System.Serializable]
public class BannerAnimationSpawnableItem : BannerAnimationItemWithAnimation, BannerAnimationItem
{
	[SerializeField, Required]
	private GameObject prefab;

	[SerializeField]
	private bool hasMultipleAnimationControllers;

	[SerializeField, ShowIf("hasMultipleAnimationControllers")]
	private List<RuntimeAnimatorController> runtimeAnimatorControllers;

	protected Animator animator;

	public void Init()
	{
		
	}

	public virtual float PlayAnimation(Transform waterfall)
	{
		SpawnItem(waterfall);

		if (hasMultipleAnimationControllers)
		{
			animator.runtimeAnimatorController = runtimeAnimatorControllers.RandomElement();
		}

		PlayAnimation();

		return GetAnimationLength();
	}

	public virtual void OnAnimationEnd()
	{
		Object.Destroy(animator.gameObject);
	}

	protected void SpawnItem(Transform waterfall)
	{
		// GetComponent searches only the instance's root object, so the prefab's Animator must sit
		// on its root.
		animator = Object.Instantiate(prefab, waterfall).GetComponent<Animator>();
	}

	protected override Animator GetAnimator()
	{
		return animator;
	}
}
