using UnityEngine;

/// <summary>
/// The tutorials' progress, kept in the prefs "DesignTutorialCompleted" and "DreamTutorialCompleted"
/// (1 = completed). The last step of each tutorial in the scene calls its Complete method.
/// </summary>
public class TutorialController : MonoBehaviour
{
    public static bool designTutorialCompleted
    {
        get { return PlayerPrefs.GetInt("DesignTutorialCompleted") == 1; }
    }

    public static bool dreamTutorialCompleted
    {
        get { return PlayerPrefs.GetInt("DreamTutorialCompleted") == 1; }
    }

    public void CompleteDesignTutorial()
    {
        PlayerPrefs.SetInt("DesignTutorialCompleted", 1);
    }

    public void CompleteDreamTutorial()
    {
        PlayerPrefs.SetInt("DreamTutorialCompleted", 1);
    }
}
