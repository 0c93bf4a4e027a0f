using UnityEngine;

/// <summary>
/// The player's coins, kept in PlayerPrefs "PlayerCoins".
/// </summary>
public class CoinsScript
{
    public static void UpdateCoins(int amount)
    {
        PlayerPrefs.SetInt("PlayerCoins", PlayerPrefs.GetInt("PlayerCoins") + amount);
    }
}
