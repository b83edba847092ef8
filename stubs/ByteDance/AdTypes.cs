// Stands in for the ad network's SDK: slot and orientation kinds and the dislike dialog's callback.
using UnityEngine;

namespace ByteDance.Union
{
    public enum AdOrientation { Vertical, Horizontal }

    public enum AdSlotType { Banner, InteractionAd, Splash, CachedSplash, Feed, RewardVideo, FullScreenVideo, DrawFeed }

    public interface IDislikeInteractionListener
    {
        void OnSelected(int position, string value);
        void OnCancel();
    }

    /// <summary>The Java side's dislike dialog calls onSelected / onCancel on this proxy.</summary>
    public sealed class DislikeInteractionCallback : AndroidJavaProxy
    {
        private readonly IDislikeInteractionListener listener;

        public DislikeInteractionCallback(IDislikeInteractionListener listener)
            : base("ad.sdk.AdDislike$DislikeInteractionCallback")
        {
            this.listener = listener;
        }

        public void onSelected(int position, string value)
        {
            listener.OnSelected(position, value);
        }

        public void onCancel()
        {
            listener.OnCancel();
        }
    }
}
