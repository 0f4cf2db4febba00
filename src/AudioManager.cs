using UnityEngine;

/// <summary>
/// Plays the sound effects and the looping music by the clip names of ConstantsAndTags.
/// </summary>
public class AudioManager : MonoBehaviour
{

    private static AudioManager audioManagerInstance;

    // One clip for each sound name of ConstantsAndTags, named after it.
    public AudioClip[] audioClips;
    public AudioSource soundEffectSource;
    public AudioSource musicSource;

    void Awake()
    {
        audioManagerInstance = this;
    }

    public static AudioManager Instance
    {
        get
        {
            return audioManagerInstance;
        }
    }

    // The start-up menu comes first, so its music does too.
    void Start()
    {
        StartMenuMusicLoop(IsMusic);
    }

    /**
     * Play the clip of that name once
     * 
     * @param clipName one of the sound names of ConstantsAndTags
     */
    public void PlayAudioClip(string clipName)
    {
        soundEffectSource.PlayOneShot(GetAudioClip(clipName));
    }

    public void StartMenuMusicLoop(bool isMusic)
    {
        StartMusicLoop(ConstantsAndTags.SOUND_MENU_MUSIC_LOOP, isMusic);
    }

    public void StartInGameLoop(bool isMusic)
    {
        StartMusicLoop(ConstantsAndTags.SOUND_IN_GAME_SOUND, isMusic);
    }

    /**
     * Loop the clip of that name on the music source, or stop the music when isMusic is false
     * 
     * 
     */
    private void StartMusicLoop(string clipName, bool isMusic)
    {
        if (isMusic)
        {
            musicSource.clip = GetAudioClip(clipName);
            musicSource.loop = true;
            musicSource.Play();
        }
        else
        {
            musicSource.Stop();
        }
    }

    private AudioClip GetAudioClip(string clipName)
    {
        foreach (AudioClip clip in audioClips)
        {
            if (clip.name == clipName)
            {
                return clip;
            }
        }
        return null;
    }

    /*
     * Getter setter of the music on/off setting, on by default
     * 
     */
    public bool IsMusic
    {
        get
        {
            if (!PlayerPrefs.HasKey("isMusic"))
            {
                PlayerPrefs.SetInt("isMusic", 1);
            }
            return PlayerPrefs.GetInt("isMusic") == 1;
        }
        set
        {
            PlayerPrefs.SetInt("isMusic", value ? 1 : 0);
        }
    }
}
