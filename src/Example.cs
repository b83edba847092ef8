/*
 * Holds at most one loaded reward ad. Start asks for one, the load callback disposes of any
 * unshown ad before keeping the new one, and ShowExpressRewardAd plays the held ad, starting a
 * load first when none is held. A verified reward turns on the tips under the award window on
 * "Game".
 */
using UnityEngine;
using ByteDance.Union;

/// <summary>
/// Reward video through the ad SDK, on the scene object "BUAd". A verified reward opens the award
/// window's tips; closing them (UI_Award.CloseTips) makes the reward claimable.
/// </summary>
public class Example : MonoBehaviour, IRewardVideoAdListener, IRewardAdInteractionListener
{
    // 激励视频广告位
    private const string rewardCodeId = "900000001";

    private AdNative adNative;
    private RewardVideoAd rewardAd;

    void Start()
    {
        LoadExpressRewardAd();
    }

    public void LoadExpressRewardAd()
    {
        if (adNative == null)
        {
            adNative = SDK.CreateAdNative();
        }
        // The result comes back through this object's IRewardVideoAdListener methods.
        adNative.LoadRewardVideoAd(new AdSlot(rewardCodeId), this);
    }

    public void ShowExpressRewardAd()
    {
        // 没有加载好的广告时先加载一个
        if (rewardAd == null)
        {
            LoadExpressRewardAd();
        }
        // Shows only if an ad is held by this point. If not, this call shows nothing.
        if (rewardAd != null)
        {
            rewardAd.ShowRewardVideoAd();
        }
    }

    public void DisposeAds()
    {
        if (rewardAd != null)
        {
            rewardAd.Dispose();
            rewardAd = null;
        }
    }

    void IRewardVideoAdListener.OnError(int code, string message)
    {
        Debug.Log("OnRewardError: " + code + " " + message);
    }

    void IRewardVideoAdListener.OnRewardVideoAdLoad(RewardVideoAd ad)
    {
        // 新广告替换还没播放的旧广告
        DisposeAds();
        rewardAd = ad;
        // Registers this object for the new ad's show, reward and close events.
        rewardAd.SetRewardAdInteractionListener(this);
    }

    void IRewardAdInteractionListener.OnAdShow()
    {
    }

    void IRewardAdInteractionListener.OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName)
    {
        if (rewardVerify)
        {
            // Looks up "Game" and UI_Award by name on every call, and throws if either is missing.
            GameObject.Find("Game").GetComponent<UI_Award>().thisUI.Find("window/tips").gameObject.SetActive(true);
        }
    }

    void IRewardAdInteractionListener.OnAdClose()
    {
    }
}
