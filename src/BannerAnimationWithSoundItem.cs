/*
 * Abstract banner animation item that adds a serialized sound clip and time offset, exposed
 * through getters, to abstract init, play and end hooks.
 */
using UnityEngine;

public abstract class BannerAnimationWithSoundItem : BannerAnimationItem {

    [SerializeField] AudioClip audioClip;
    [SerializeField] float timeOffset;

    public abstract void Init();
    public abstract void OnAnimationEnd();
    public abstract float PlayAnimation(Transform waterfall);

    public AudioClip GetSfxAudioClip() {
        return audioClip;
    }

    public float GetSfxTimeOffset() {
        return timeOffset;
    }

}
