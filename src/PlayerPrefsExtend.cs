using UnityEngine;

/// <summary>
/// Int arrays in PlayerPrefs, each kept as one string of comma-separated values.
/// </summary>
public class PlayerPrefsExtend
{
    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return System.Array.ConvertAll(PlayerPrefs.GetString(key).Split(','), int.Parse);
        }
        int[] array = new int[defaultSize];
        for (int i = 0; i < defaultSize; i++)
        {
            array[i] = defaultValue;
        }
        return array;
    }

    public static void SetIntArray(string key, int[] array)
    {
        PlayerPrefs.SetString(key, string.Join(",", array));
    }
}
