// A stand-in for the Google Mobile Ads plugin, not the plugin: no network and no video. A load makes an ad
// ready one second of game time later; showing a ready ad rewards at once, then closes it.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class Reward : EventArgs
    {
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId)
            {
                return this;
            }

            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
            {
                return this;
            }

            public Builder AddExtra(string key, string value)
            {
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class RewardBasedVideoAd
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        float readyAt = float.MaxValue;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Debug.Log("Ad requested: " + adUnitId);
            readyAt = Time.realtimeSinceStartup + 1f;
        }

        public bool IsLoaded()
        {
            return Time.realtimeSinceStartup >= readyAt;
        }

        public void Show()
        {
            if (IsLoaded())
            {
                Debug.Log("Ad shown");
                readyAt = float.MaxValue;
                OnAdRewarded?.Invoke(this, new Reward());
                OnAdClosed?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
