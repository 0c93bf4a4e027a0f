using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// A timed level: its pop-up that offers a video for more time, and its hints.
/// </summary>
public class RoomScene : MonoBehaviour
{
    public static RoomScene instance;

    public MenuManager_shoes menuManager;
    public GameObject PopUpWatchVideoForTime;
    public Image hintImage;
    public int videoBonusHints;
    public bool bHintActivated;
    public bool bVideoBonusHintActivated;

    const float hintFadeTime = 0.5f;

    void Awake()
    {
        instance = this;
    }

    // Resumes the game, paused for the pop-up, once the pop-up has closed.
    public IEnumerator DelayPause()
    {
        do
        {
            yield return null;
        }
        while (PopUpWatchVideoForTime.GetComponent<Menu_shoes>().IsOpen);
        Time.timeScale = 1;
    }

    public IEnumerator FadeInHint()
    {
        return FadeHint(0, 1);
    }

    public IEnumerator FadeOutHint()
    {
        return FadeHint(1, 0);
    }

    IEnumerator FadeHint(float from, float to)
    {
        for (float t = 0; t < 1; t += Time.deltaTime / hintFadeTime)
        {
            hintImage.color = new Color(1, 1, 1, from + (to - from) * t);
            yield return null;
        }
        hintImage.color = new Color(1, 1, 1, to);
    }
}
