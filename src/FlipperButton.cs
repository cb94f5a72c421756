/*
 * Plays the Up clip on press and the Down clip on release, but never starts Down until Up's length
 * has elapsed. OnPress and the WaitEndAnimations coroutine share the canDown and autoDown flags,
 * so a release that comes during Up is remembered and Down plays once the wait ends.
 * FlipperUpStart fires on press and FlipperUpEnd when the wait ends.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
public class FlipperButton : MonoBehaviour
{
    [SerializeField] private Animation anim;
    [SerializeField] private AnimationClip Up;
    [SerializeField] private AnimationClip Down;

    /// <summary>
    /// True only after the Up wait has finished and no Down has played since.
    /// </summary>
    private bool canDown;
    private bool autoDown;

    public event System.Action FlipperUpStart;
    public event System.Action FlipperUpEnd;

    protected virtual void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            anim.clip = Up;
            anim.Play();
            // A wait left from an earlier press, and its pending Down, no longer apply.
            StopAllCoroutines();
            autoDown = false;
            canDown = false;
            StartCoroutine(WaitEndAnimations(Up.length));
            if (FlipperUpStart != null)
            {
                FlipperUpStart();
            }
        }
        else
        {
            if (canDown)
            {
                anim.clip = Down;
                anim.Play();
                canDown = false;
            }
            else
            {
                // The release came while Up was still running, so the coroutine plays Down when
                // its wait finishes.
                autoDown = true;
            }
        }
        
    }

    IEnumerator WaitEndAnimations(float time)
    {
        yield return new WaitForSeconds(time);

        if (FlipperUpEnd != null)
        {
            FlipperUpEnd();
        }

        if (autoDown)
        {
            anim.clip = Down;
            anim.Play();
            autoDown = false;
        }
        canDown = true;

    }
}
