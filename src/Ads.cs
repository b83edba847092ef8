using UnityEngine;

/// <summary>
/// The game's reward ad entry; the Example on the scene object "BUAd" shows the ad.
/// </summary>
public class Ads
{
    public static void ShowRewardedAd()
    {
        GameObject.Find("BUAd").GetComponent<Example>().ShowExpressRewardAd();
    }
}
