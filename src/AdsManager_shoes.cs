using UnityEngine;

/// <summary>
/// Shows interstitials through the main camera's Service. Lives on the persistent "AdsManager_shoes" object.
/// </summary>
public class AdsManager_shoes : MonoBehaviour
{
    public static AdsManager_shoes Instance;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowInterstitial()
    {
        Camera.main.GetComponent<Service>().CallShowAds();
    }
}
