/*
 * UI sound effects for clicks, woosh feedback and section transitions. Each method sets a random
 * pitch in its own range, for example 1.5 to 2 for transitions, and then plays. softWoosh uses
 * PlayOneShot, so quick repeats overlap.
 */
using System;
using UnityEngine;

[Serializable]
public class audioUI : MonoBehaviour
{
    public AudioSource click;

    public AudioSource transitionSection;

    public AudioSource softWoosh;
    public AudioClip softWooshClip;
    public AudioSource positiveFeddbackWoosh;

    public virtual void SFX_confirmWoosh()
    {
        positiveFeddbackWoosh.pitch = UnityEngine.Random.Range(0.6f, 1.1f);
        positiveFeddbackWoosh.Play();
    }

    public virtual void SFX_click()
    {
        click.pitch = UnityEngine.Random.Range(0.6f, 1.1f);
        click.Play();
    }

    public virtual void SFX_softWoosh()
    {
        softWoosh.pitch = UnityEngine.Random.Range(1.2f, 1.6f);
        softWoosh.PlayOneShot(softWooshClip);
    }

    public virtual void SFX_transitionSection()
    {
        transitionSection.pitch = UnityEngine.Random.Range(1.5f, 2);
        transitionSection.Play();
    }
}
