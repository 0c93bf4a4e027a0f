/*
 * Requests an interstitial ad through the main camera's Service each time the object is enabled.
 */
using UnityEngine;

public class AdsOnce : MonoBehaviour
{

	void OnEnable()
    {
        Camera.main.GetComponent<Service>().CallShowAds();
    }

}
