/*
 * Routes the game's sounds through four AudioSources on one object: looping music, a shared
 * one-shot source for effects, and separate looping sources for the vehicle engine and the jet
 * pack. Callers either call a sound method directly or set a sound state on GameManager and call
 * PlaySound, which reads that state back. Effects and loops check UserPrefs.isSound when they
 * start, while music always plays and is only muted or unmuted. Awake must run before any play
 * call, because it creates the sources the other methods use.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds. The AudioSource on this object plays the background music; effects
/// play once on gamePlayEffectsSource; the vehicle engine and the jet pack loop on their own
/// sources. Effects and loops play only while UserPrefs.isSound; MUTESOUND and UNMUTESOUND mute
/// and unmute the music. Kept across scene loads.
/// </summary>
public class SoundManager : SingeltonBase<SoundManager>
{
    public AudioSource gamePlayEffectsSource;

    public AudioClip menuBgMusic;
    public AudioClip gamePlayBgMusic;
    public AudioClip vehicleSound;
    public AudioClip jetPackSound;
    public AudioClip buttonClickSound;
    public AudioClip levelFailSound;
    public AudioClip levelSuccessSound;
    public AudioClip applauseSound;
    public AudioClip iapSuccessSound;
    public AudioClip phoneRingSound;
    public AudioClip openDoorSound;
    public AudioClip closeDoorSound;
    public AudioClip checkpointSound;
    public AudioClip collectableSound;
    public AudioClip explosionSound;
    public AudioClip bombTimerSound;
    public AudioClip grappleSound;
    public AudioClip injuredSound;
    public AudioClip ladyHurtSound;
    public AudioClip ladyShoutingSound;
    public AudioClip manHurtSound;
    public AudioClip manShoutingSound;
    public AudioClip oopsRobotSound;
    public AudioClip meleeAttackSound;
    public AudioClip outOfBulletsSound;
    public AudioClip shotGunFireSound;
    public AudioClip shotGunFire2Sound;
    public AudioClip assaultGunFireSound;

    private AudioSource backgroundSource;
    private AudioSource vehicleSource;
    private AudioSource jetPackSource;

    /// <summary>
    /// The music source is this object's first AudioSource (the one HUDMenuEventListner turns
    /// down during play); sources that are not there are added.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(gameObject);
        // GetComponent returns the first AudioSource on the object, so this lookup has to come
        // before the AddComponent calls below; if the object had no source and this moved below
        // them, it would pick up the vehicle or jet pack source instead.
        backgroundSource = GetComponent<AudioSource>();
        if (backgroundSource == null)
        {
            backgroundSource = gameObject.AddComponent<AudioSource>();
        }
        if (gamePlayEffectsSource == null)
        {
            gamePlayEffectsSource = gameObject.AddComponent<AudioSource>();
        }
        // The engine and the jet pack get their own sources, so looping or stopping them never
        // touches the music or the effects already playing.
        vehicleSource = gameObject.AddComponent<AudioSource>();
        jetPackSource = gameObject.AddComponent<AudioSource>();
        // The music is muted at start when sound is off, and afterwards changes only through
        // PlaySound's MUTESOUND and UNMUTESOUND cases.
        backgroundSource.mute = !UserPrefs.isSound;
    }

    /// <summary>
    /// Plays the sound of GameManager's current sound state.
    /// </summary>
    public void PlaySound()
    {
        // Sound states without a case here play nothing. MUTESOUND and UNMUTESOUND change only the
        // music; effects are not muted, since PlayEffect checks isSound instead.
        switch (SingeltonBase<GameManager>.Instance.GetSoundState())
        {
            case GameManager.SoundState.BUTTONCLICKSOUND:
                PlayEffect(buttonClickSound);
                break;
            case GameManager.SoundState.LEVELFAILSOUND:
                PlayEffect(levelFailSound);
                break;
            case GameManager.SoundState.LEVELSUCCESSSOUND:
                PlayEffect(levelSuccessSound);
                break;
            case GameManager.SoundState.APPLAUSESOUND:
                PlayEffect(applauseSound);
                break;
            case GameManager.SoundState.IAPSUCCESSSOUND:
                PlayEffect(iapSuccessSound);
                break;
            case GameManager.SoundState.MUTESOUND:
                backgroundSource.mute = true;
                break;
            case GameManager.SoundState.UNMUTESOUND:
                backgroundSource.mute = false;
                break;
        }
    }

    public void PlayMenuBgSound()
    {
        PlayMusic(menuBgMusic);
    }

    public void GamePlayBgSound()
    {
        PlayMusic(gamePlayBgMusic);
    }

    public void SetGamePlayEffectVolume(float volume)
    {
        // All effects share this one source, so the volume applies to button clicks and gunfire
        // alike.
        gamePlayEffectsSource.volume = volume;
    }

    public void PlayVehicleSound()
    {
        PlayLoop(vehicleSource, vehicleSound);
    }

    public void StopVehicleSound()
    {
        vehicleSource.Stop();
    }

    public void JetPackSoundStatus(bool isOn)
    {
        if (isOn)
        {
            PlayLoop(jetPackSource, jetPackSound);
        }
        else
        {
            // Stopping does not check isSound, so a loop started earlier always ends here.
            jetPackSource.Stop();
        }
    }

    /// <summary>
    /// The level-complete and level-fail sounds play on the effects source, so this stops it.
    /// </summary>
    public void StopLevelCompleteSound()
    {
        // Stop ends every clip still sounding on the shared effects source, for example a button
        // click or gunshot played a moment earlier, not only the level sound.
        gamePlayEffectsSource.Stop();
    }

    public void LevelSuccessSound1()
    {
        PlayEffect(levelSuccessSound);
    }

    public void LevelFailSound1()
    {
        PlayEffect(levelFailSound);
    }

    public void PlayPhoneRingSound()
    {
        PlayEffect(phoneRingSound);
    }

    public void OpenDoorSound()
    {
        PlayEffect(openDoorSound);
    }

    public void CloseDoorSound()
    {
        PlayEffect(closeDoorSound);
    }

    public void Checkopoint()
    {
        PlayEffect(checkpointSound);
    }

    public void CollectableSound()
    {
        PlayEffect(collectableSound);
    }

    public void ExplosionSound()
    {
        PlayEffect(explosionSound);
    }

    public void BombTimer()
    {
        PlayEffect(bombTimerSound);
    }

    public void GrappleSound()
    {
        PlayEffect(grappleSound);
    }

    public void Injured()
    {
        PlayEffect(injuredSound);
    }

    public void LadyHurt()
    {
        PlayEffect(ladyHurtSound);
    }

    public void LadyShouting()
    {
        PlayEffect(ladyShoutingSound);
    }

    public void ManHurt()
    {
        PlayEffect(manHurtSound);
    }

    public void ManShouting()
    {
        PlayEffect(manShoutingSound);
    }

    public void Oops_Robot()
    {
        PlayEffect(oopsRobotSound);
    }

    public void MeleeAttack()
    {
        PlayEffect(meleeAttackSound);
    }

    public void OutOfBullets()
    {
        PlayEffect(outOfBulletsSound);
    }

    public void ShotGunFire()
    {
        PlayEffect(shotGunFireSound);
    }

    public void ShotGunFire2()
    {
        PlayEffect(shotGunFire2Sound);
    }

    public void AssaultGunFire()
    {
        PlayEffect(assaultGunFireSound);
    }

    private void PlayEffect(AudioClip clip)
    {
        // The setting is read on each call, so switching sound off stops new effects but lets
        // clips already started play to their end.
        if (UserPrefs.isSound)
        {
            gamePlayEffectsSource.PlayOneShot(clip);
        }
    }

    /// <summary>
    /// Music ignores isSound and is controlled only by the source's mute flag. Play starts from the
    /// beginning, so calling this again with the same clip restarts the track.
    /// </summary>
    private void PlayMusic(AudioClip clip)
    {
        backgroundSource.clip = clip;
        backgroundSource.loop = true;
        backgroundSource.Play();
    }

    /// <summary>
    /// With sound off the call does nothing, so a loop requested then does not start later when
    /// sound is switched on; with sound on, calling again while the loop plays restarts it.
    /// </summary>
    private void PlayLoop(AudioSource source, AudioClip clip)
    {
        if (UserPrefs.isSound)
        {
            source.clip = clip;
            source.loop = true;
            source.Play();
        }
    }
}
