/*
 * Game sound effects plus the master volume switch. TurnON and TurnOFF set the mixer's
 * MasterVolume parameter and record the state in StaticVariables.MasterSound as 1 or 0. Each SFX
 * method picks a random pitch for its source within a fixed range before playing, so repeated
 * sounds vary slightly. UI and inGame hold further groups of sounds.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;

[Serializable]
public class audioManager : MonoBehaviour
{
    public AudioMixer MasterMixer;
    public audioUI UI;
    public audioInGame inGame;

    public AudioSource bounceBlockSound;
    public AudioClip bounceClip;

    public AudioSource bounceWall;

    public AudioSource explosionBlockSource;
    public AudioClip explosionBlockClip;

    public AudioSource wooshNextLine;

    public AudioSource bonusCombo;

    // coins
    public AudioSource coinsReach;
    public AudioClip coinsReachClip;

    public AudioSource coinsPop;
    public AudioClip coinsPopClip;

    public virtual void TurnON()
    {
        // Mixer volume is in decibels, so 0 leaves the signal unchanged and the -120 used in
        // TurnOFF is effectively silent.
        MasterMixer.SetFloat("MasterVolume", 0);
        StaticVariables.MasterSound = 1;
    }

    public virtual void TurnOFF()
    {
        MasterMixer.SetFloat("MasterVolume", -120);
        StaticVariables.MasterSound = 0;
    }

    public virtual void SFX_coinsPop()
    {
        coinsPop.pitch = UnityEngine.Random.Range(0.95f, 1.1f);
        // PlayOneShot lets overlapping coin sounds play together, whereas Play restarts the
        // source.
        coinsPop.PlayOneShot(coinsPopClip);
    }

    public virtual void SFX_coinsReach()
    {
        coinsPop.pitch = UnityEngine.Random.Range(0.95f, 1.1f);
        coinsPop.PlayOneShot(coinsReachClip);
    }

    public virtual void SFX_bonusCombo()
    {
        bonusCombo.pitch = UnityEngine.Random.Range(0.95f, 1.1f);
        bonusCombo.Play();
    }

    public virtual void SFX_bounceBlock()
    {
        bounceBlockSound.pitch = UnityEngine.Random.Range(0.95f, 1.1f);
        bounceBlockSound.Play();
    }

    public virtual void SFX_bounceWall()
    {
        bounceWall.pitch = UnityEngine.Random.Range(0.6f, 1.2f);
        bounceWall.Play();
    }

    public virtual void SFX_boumBlock()
    {
        explosionBlockSource.pitch = UnityEngine.Random.Range(0.6f, 0.9f);
        explosionBlockSource.PlayOneShot(explosionBlockClip);
    }

    public virtual void SFX_wooshNextLine()
    {
        wooshNextLine.Play();
    }

}
