/*
 * Drives Spine skeleton animations for five character animators assigned in the inspector. Every
 * public action goes through SetSpineAnimation, which replaces whatever is playing on track 0 and
 * can queue a follow-up. The per-character methods loop a jump or a sad dance, or play a one-shot
 * bump that settles into a looping dead pose. The group methods start the same animation on all
 * five characters, and AllJump staggers when each one starts.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class AnimationsController : MonoBehaviour {
    public SkeletonAnimation AlexAnimator;
    public SkeletonAnimation GeorgeAnimator;
    public SkeletonAnimation PeppaAnimator;
    public SkeletonAnimation RabbitAnimator;
    public SkeletonAnimation ZebraAnimator;

    /// <summary>
    /// With only anim1, it plays on track 0 and uses loop. With anim2, anim1 is forced to play once
    /// and anim2 is queued behind it with zero delay, taking loop instead. An empty anim1 does
    /// nothing. A null skeleton only prints a warning, so an unassigned field never throws here.
    /// </summary>
    public void SetSpineAnimation(SkeletonAnimation spineAnimation, string anim1, string anim2 = "", bool loop = false)
    {
        if (spineAnimation != null)
        {
            if (anim1 != string.Empty)
            {
                spineAnimation.state.SetAnimation(0, anim1, (anim2 == string.Empty) ? loop : false);
                if (anim2 != string.Empty)
                    spineAnimation.state.AddAnimation(0, anim2, loop, 0f);
            }
        }
        else print (" WARNING ! SkeletonAnimation is NULL");
    }

    public void AlexJump()
    {
        SetSpineAnimation(AlexAnimator, "Jump", string.Empty, true);
    }
    public void AlexBump()
    {
        // Example: Bump plays once, then Dead loops until another call replaces track 0.
        SetSpineAnimation(AlexAnimator, "Bump", "Dead", true);
    }
    public void GeorgeJump()
    {
        SetSpineAnimation(GeorgeAnimator, "Jump", string.Empty, true);
    }
    public void GeorgeBump()
    {
        SetSpineAnimation(GeorgeAnimator, "Bump", "Dead", true);
    }
    public void PeppaJump()
    {
        SetSpineAnimation(PeppaAnimator, "Jump", string.Empty, true);
    }
    public void PeppaBump()
    {
        SetSpineAnimation(PeppaAnimator, "Bump", "Dead", true);
    }
    public void RabbitJump()
    {
        SetSpineAnimation(RabbitAnimator, "Jump", string.Empty, true);
    }
    public void RabbitBump()
    {
        SetSpineAnimation(RabbitAnimator, "Bump", "Dead", true);
    }
    public void ZebraJump()
    {
        SetSpineAnimation(ZebraAnimator, "Jump", string.Empty, true);
    }
    public void ZebraBump()
    {
        SetSpineAnimation(ZebraAnimator, "Bump", "Dead", true);
    }

    public void RabbitSad()
    {
        SetSpineAnimation(RabbitAnimator, "Dance2Bad", string.Empty, true);
    }

    public void PeppaSad()
    {
        SetSpineAnimation(PeppaAnimator, "Dance2Bad", string.Empty, true);
    }

    public void AlexSad()
    {

        SetSpineAnimation(AlexAnimator, "Dance2Bad", string.Empty, true);
    }

    public void GeorgeSad()
    {

        SetSpineAnimation(GeorgeAnimator, "Dance2Bad", string.Empty, true);
    }

    public void ZebraSad()
    {

        SetSpineAnimation(ZebraAnimator, "Dance2Bad", string.Empty, true);
    }

    public void AllWalk()
    {
        // An unassigned animator only warns, so the other characters still switch to Walk.
        SetSpineAnimation(AlexAnimator, "Walk", string.Empty, true);
        SetSpineAnimation(GeorgeAnimator, "Walk", string.Empty, true);
        SetSpineAnimation(PeppaAnimator, "Walk", string.Empty, true);
        SetSpineAnimation(RabbitAnimator, "Walk", string.Empty, true);
        SetSpineAnimation(ZebraAnimator, "Walk", string.Empty, true);
    }

    public void AllJump()
    {
        // Each character waits its own random delay of 0 to 1 seconds before looping Jump, so they
        // land out of step. The trailing true makes DOTween count unscaled time, so the delays
        // still run out while Time.timeScale is 0, as the pause button sets it.
        DOVirtual.DelayedCall(UnityEngine.Random.Range(0f, 1f), () => { 
            SetSpineAnimation(AlexAnimator, "Jump", string.Empty, true); 
        }, true);

        DOVirtual.DelayedCall(UnityEngine.Random.Range(0f, 1f), () => {
            SetSpineAnimation(GeorgeAnimator, "Jump", string.Empty, true);
        }, true);

        DOVirtual.DelayedCall(UnityEngine.Random.Range(0f, 1f), () => {
            SetSpineAnimation(PeppaAnimator, "Jump", string.Empty, true);
        }, true);

        DOVirtual.DelayedCall(UnityEngine.Random.Range(0f, 1f), () => {
            SetSpineAnimation(RabbitAnimator, "Jump", string.Empty, true);
        }, true);

        DOVirtual.DelayedCall(UnityEngine.Random.Range(0f, 1f), () => {
            SetSpineAnimation(ZebraAnimator, "Jump", string.Empty, true);
        }, true);
    }
}
