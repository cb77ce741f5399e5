/*
 * Creates one AudioSource per clip on this object in Awake, then starts, stops or retunes them
 * through integer codes passed to playMusic. Playback codes work only while
 * StaticVariables.soundsEnabled is set; while it is cleared, only -2, which stops the background
 * music, has an effect. Several codes stop a competing source first, so eating cuts off the high
 * roar and walking cuts off eating and the roar. Every source field is null until Awake runs, so
 * callers must wait until after it.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour
{
    public AudioClip bgMusic;
    public AudioClip eatingClip, buttonClick, walkClip, runClip, BarrelExplodeClip, TrexRoarClip, TrexRoarHighClip, S_HouseHitClip, B_HouseHitClip,
                TreeFallClip, breathingClip, attackClip,levelselection;
    AudioSource bgMusicAudioSource;
    AudioSource eatingSource, buttonClickSource, walkSource, runSource, BarrelExplodeSource, TrexRoarSource, TrexRoarHighSource, S_HouseHitSource,
                B_HouseHitSource, TreeFallSource, breathingSource, attackSource, levelselectionSource;
    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Each call adds a new AudioSource component, so every clip gets its own source and can play
    /// alongside the others.
    /// </summary>
    AudioSource getAudioSource(AudioClip clip, bool loop, bool playAwake, float vol)
    {
        AudioSource newAudio = gameObject.AddComponent<AudioSource>();
        newAudio.clip = clip;
        newAudio.loop = loop;
        newAudio.playOnAwake = playAwake;
        newAudio.volume = vol;
        return newAudio;
    }
    /// <summary>
    /// Builds all fourteen sources in Awake, so they already exist when other scripts call
    /// playMusic from their Start. Only the background source is set to loop.
    /// </summary>
    void Awake()
    {
        bgMusicAudioSource = getAudioSource(bgMusic, true, true, 0.4f); eatingSource = getAudioSource(eatingClip, false, false, 0.5f);
        walkSource = getAudioSource(walkClip, false, false, 0.3f); runSource = getAudioSource(runClip, false, false, 1);
        BarrelExplodeSource = getAudioSource(BarrelExplodeClip, false, false, 0.7f); TrexRoarSource = getAudioSource(TrexRoarClip, false, false, 1f);
        TrexRoarHighSource = getAudioSource(TrexRoarHighClip, false, false, 1.5f); S_HouseHitSource = getAudioSource(S_HouseHitClip, false, false, 0.5f);
        B_HouseHitSource = getAudioSource(B_HouseHitClip, false, false, 0.8f); TreeFallSource = getAudioSource(TreeFallClip, false, false, 1); buttonClickSource = getAudioSource(buttonClick,false,false,1);
        breathingSource = getAudioSource(breathingClip, false, false, 0.5f); attackSource = getAudioSource(attackClip, false, false, 1);
        levelselectionSource = getAudioSource(levelselection, false, false, 1);

    }
    /// <summary>
    /// Dispatches on a code: -1 starts the background music, -2 stops it, 100 plays the
    /// level-selection clip, and each other handled value maps to one effect. Any other code does
    /// nothing.
    /// </summary>
    public void playMusic(int animation)
    {
        if (StaticVariables.soundsEnabled)
        {

            if (animation == 2)//eating
            {



                // The isPlaying check lets callers request eating every frame without restarting
                // the clip.
                if (!eatingSource.isPlaying)
                {



                    TrexRoarHighSource.Stop();
                    eatingSource.Play();

                }
            }
            else if (animation == -1)//background music
            {

                bgMusicAudioSource.Play();
            }
            else if (animation == 6)//walking
            {
                // Eating stops on every walk request, even when the walk clip is already playing.
                eatingSource.Stop();
                if (!walkSource.isPlaying)
                {

                    eatingSource.Stop();
                    TrexRoarSource.Stop();
                    walkSource.PlayDelayed(0.3f);
                    // Pitch follows the time scale, so at timeScale 0.5 the steps play at pitch
                    // 0.5. Setting it after the play call still affects the current playback.
                    walkSource.pitch = Time.timeScale;
                }
            }
            else if (animation == 100)//levelselection
            {

                levelselectionSource.Play();

            }
            else if (animation == 7)//running
            {
                if (eatingSource.isPlaying)
                {
                    eatingSource.Stop();
                }
                if (!runSource.isPlaying)
                {
                    if (TrexRoarSource.isPlaying)
                    {
                        TrexRoarSource.Stop();
                    }
                    else if (eatingSource.isPlaying)
                    {
                        eatingSource.Stop();
                    }
                    runSource.Play();
                    // Running pitch is the time scale times 2.7: timeScale 1 gives 2.7, and 0.5
                    // gives 1.35.
                    runSource.pitch = Time.timeScale * 2.7f;
                }

            }
            else if (animation == 13)//BarrelExplode
            {

                BarrelExplodeSource.Play();
            }
            else if (animation == 14)//TrexRoar
            {
                eatingSource.Stop();
                TrexRoarHighSource.Stop();
                // There is no isPlaying guard here, so each call restarts the roar two seconds
                // later. Callers should request it once per roar.
                TrexRoarSource.PlayDelayed(2);

            }
            else if (animation == 15)//TrexRoarHigh
            {
                if (!TrexRoarHighSource.isPlaying)
                {
                    eatingSource.Stop();
                    // The integer argument selects Unity's Play overload, which takes a delay
                    // counted in audio samples.
                    TrexRoarHighSource.Play(23152);
                }
            }
            else if (animation == 16)//attack
            {
                TrexRoarHighSource.Stop();
                attackSource.Play();

            }
            else if (animation == 17)//S_HouseHit
            {
                S_HouseHitSource.Play();
            }
            else if (animation == 18)//B_HouseHit
            {
                if (!B_HouseHitSource.isPlaying)
                    B_HouseHitSource.Play();
            }
            else if (animation == 19)//TreeFall
            {
                if (!TreeFallSource.isPlaying)
                {
                    TreeFallSource.Play();
                    // At normal speed the tree fall plays at pitch 1.7.
                    TreeFallSource.pitch = Time.timeScale * 1.7f;
                }
            }
            else if (animation == 20)//breathing
            {
                if (!breathingSource.isPlaying)
                {
                    breathingSource.Play();

                }
            }
        }
        else
        {
            if (animation == -2)//background music
            {
                bgMusicAudioSource.Stop();
            }
        }
    }
    //*************Buttonclicksound*************
    public void playButtonClickSound()
    {
        if (StaticVariables.soundsEnabled)
        {
            buttonClickSource.Play();
        }
    }
    //********Stop playing**************
    public void stopPlayback()
    {
        // Only the eating and high-roar sources stop here. Walking and running are stopped by
        // stopWalkingSound.
        if (eatingSource.isPlaying)
        {
            eatingSource.Stop();
        }
        if (TrexRoarHighSource.isPlaying)
        {
            TrexRoarHighSource.Stop();
        }
    }
    //*****Stop playing walking or running**********
    public void stopWalkingSound()
    {
        walkSource.Stop();
        runSource.Stop();
    }

}
