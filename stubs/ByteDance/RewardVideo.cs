// Stands in for the ad network's SDK: loading and showing a reward video. No ad is played: a load
// answers at once with a loaded ad, and showing it reports show, reward verified and close at once,
// as a test ad does.
using System;

namespace ByteDance.Union
{
    public static class SDK
    {
        public static AdNative CreateAdNative()
        {
            return new AdNative();
        }
    }

    public sealed class AdSlot
    {
        public AdSlot(string codeId)
        {
            CodeId = codeId;
        }

        public string CodeId { get; }
    }

    public interface IRewardVideoAdListener
    {
        void OnError(int code, string message);
        void OnRewardVideoAdLoad(RewardVideoAd ad);
    }

    public interface IRewardAdInteractionListener
    {
        void OnAdShow();
        void OnRewardVerify(bool rewardVerify, int rewardAmount, string rewardName);
        void OnAdClose();
    }

    public sealed class AdNative
    {
        internal AdNative()
        {
        }

        public void LoadRewardVideoAd(AdSlot adSlot, IRewardVideoAdListener listener)
        {
            if (string.IsNullOrEmpty(adSlot.CodeId))
            {
                listener.OnError(40004, "ad slot has no code id");
                return;
            }
            listener.OnRewardVideoAdLoad(new RewardVideoAd());
        }
    }

    public sealed class RewardVideoAd : IDisposable
    {
        private IRewardAdInteractionListener listener;
        private bool disposed;

        internal RewardVideoAd()
        {
        }

        public void SetRewardAdInteractionListener(IRewardAdInteractionListener listener)
        {
            this.listener = listener;
        }

        public void ShowRewardVideoAd()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(nameof(RewardVideoAd));
            }
            if (listener == null)
            {
                return;
            }
            listener.OnAdShow();
            listener.OnRewardVerify(true, 1, "reward");
            listener.OnAdClose();
        }

        public void Dispose()
        {
            disposed = true;
            listener = null;
        }
    }
}
