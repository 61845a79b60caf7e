/*
 * Drives an Animator that already exists in the scene rather than spawning one. Init collects it
 * and every child Animator, including inactive ones, then disables them all and poses each at its
 * first clip's start. PlayAnimation re-enables them and returns the length, and OnAnimationEnd
 * resets them to that pose. Init must run first.
 */
using System.Linq;
using UnityEngine;
using Sirenix.OdinInspector;

[System.Serializable]
public class BannerAnimationStaticItem : BannerAnimationItemWithAnimation, BannerAnimationItem
{
	[SerializeField, Required]
	private Animator animator;

	private Animator[] allAnimators;

	public void Init()
	{
		allAnimators = animator.gameObject.GetComponentsInChildren<Animator>(true).ToArray();
		
		SetStartPositionsAndDisableAnimators();
	}

	public float PlayAnimation(Transform waterfall)
	{
		EnableAnimators();
		
		PlayAnimation();

		return GetAnimationLength();
	}

	public void OnAnimationEnd()
	{
		SetStartPositionsAndDisableAnimators();
	}

	protected override Animator GetAnimator()
	{
		return animator;
	}

	private void SetStartPositionsAndDisableAnimators()
	{
		for (int iD = 0; iD < allAnimators.Length; iD++)
		{
			allAnimators[iD].enabled = false;
			// Sampling clip 0 at time zero puts the object in that clip's first-frame pose.
			allAnimators[iD].runtimeAnimatorController.animationClips[0].SampleAnimation(allAnimators[iD].gameObject, 0f);
		}
	}

	private void EnableAnimators()
	{
		for (int iD = 0; iD < allAnimators.Length; iD++)
		{
			allAnimators[iD].enabled = true;
		}
	}
}
