/*
 * Plays or stops ten AudioSources that are set from outside, on request from the game's scripts.
 * The object survives scene loads through DontDestroyOnLoad in Awake, and scripts reach it through
 * the static Instance.
 */
using UnityEngine;

/// <summary>
/// Plays the game's music and sounds. Lives on the persistent "SoundManager" object.
/// </summary>
public class SoundManager_shoes : MonoBehaviour
{
    /// <summary>
    /// Instance is set in each Awake, so the instance awoken last is the one reached.
    /// </summary>
    public static SoundManager_shoes Instance;

    public AudioSource menuMusic;
    public AudioSource gameplayMusic;
    public AudioSource buttonClick;
    public AudioSource popupOpen;
    public AudioSource popupClose;
    public AudioSource winSound;
    public AudioSource loseSound;
    public AudioSource designShoesWinSound;
    public AudioSource itemSelect;
    public AudioSource itemUnlocked;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void Play_MenuMusic()
    {
        // Music that is playing already goes on.
        if (!menuMusic.isPlaying)
        {
            menuMusic.Play();
        }
    }

    public void Stop_MenuMusic()
    {
        // The music is stopped unconditionally, even when it is not playing.
        menuMusic.Stop();
    }

    public void Play_GameplayMusic()
    {
        // As with the menu music, a running track is not restarted.
        if (!gameplayMusic.isPlaying)
        {
            gameplayMusic.Play();
        }
    }

    public void ForceStop_GameplayMusic()
    {
        gameplayMusic.Stop();
    }

    public void Play_ButtonClick()
    {
        // The one-shot sounds have no such check: calling Play again restarts the source from the
        // beginning.
        buttonClick.Play();
    }

    public void Play_PopupOpen()
    {
        popupOpen.Play();
    }

    public void Play_PopupClose()
    {
        popupClose.Play();
    }

    public void Play_WinSound()
    {
        winSound.Play();
    }

    public void Play_LoseSound()
    {
        loseSound.Play();
    }

    public void Play_DesignShoesWinSound()
    {
        designShoesWinSound.Play();
    }

    public void Play_ItemSelect()
    {
        itemSelect.Play();
    }

    public void Play_ItemUnlocked()
    {
        itemUnlocked.Play();
    }
}
