using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's state across scenes, and the locks of the design items. Lives on the persistent
/// "GlobalVariables" object.
/// </summary>
public class GlobalVariables_shoes : MonoBehaviour
{
    public static string sceneToLoad;
    public static string gameMode = string.Empty;
    // MenuManager_shoes.Start counts the first main-scene load as 0.
    public static int mainSceneLoadCount = -1;
    public static bool unlockAll = false;
    public static string unlockPath;
    public static List<GameObject> gameObjectsToCheck = new List<GameObject>();
    // Names of the items unlocked so far, kept in PlayerPrefs "UnlockedItems" separated by ';'.
    public static List<string> unlockedItems = new List<string>();

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public static void LoadLockedItems()
    {
        unlockedItems = new List<string>(PlayerPrefs.GetString("UnlockedItems").Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries));
    }

    public static void ObjectsToCheck(string tag)
    {
        gameObjectsToCheck.AddRange(GameObject.FindGameObjectsWithTag(tag));
    }

    // An item is lockable when it holds a LockButton: the lock shows until the item is unlocked.
    public static void LockItems(List<GameObject> items)
    {
        foreach (GameObject item in items)
        {
            foreach (LockButton lockButton in item.GetComponentsInChildren<LockButton>(true))
            {
                lockButton.gameObject.SetActive(!unlockedItems.Contains(item.name));
            }
        }
    }
}
