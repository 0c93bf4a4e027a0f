using UnityEngine;

/// <summary>
/// The lock over a design item. Its button asks for a rewarded video, and a watched video unlocks the item.
/// </summary>
public class LockButton : MonoBehaviour
{
    public void WatchVideoToUnlock()
    {
        // Service finds this lock again by its full path when the video has been watched.
        string path = name;
        for (Transform parent = transform.parent; parent != null; parent = parent.parent)
        {
            path = parent.name + "/" + path;
        }
        GlobalVariables_shoes.unlockPath = path;
        Camera.main.GetComponent<Service>().CallVideo(4);
    }

    public void unlockThisItem()
    {
        GlobalVariables_shoes.unlockedItems.Add(transform.parent.name);
        PlayerPrefs.SetString("UnlockedItems", string.Join(";", GlobalVariables_shoes.unlockedItems));
        gameObject.SetActive(false);
    }
}
