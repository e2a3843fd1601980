// Stand-in for the Fyber ads plug-in (namespace FyberPlugin): there is no ad network here. A request
// logs itself and answers at once with an ad; the ad "plays" by logging, then ends with status OK
// through FyberCallback, as a watched rewarded video does.
using System;
using UnityEngine;

namespace FyberPlugin
{
    public enum AdFormat { REWARDED_VIDEO }
    public enum AdStatus { OK, Error }

    public class RequestError { }

    public class AdResult
    {
        public AdStatus Status { get; internal set; }
    }

    public class Ad
    {
        internal Ad() { }
        public void Start()
        {
            Debug.Log("Fyber: rewarded video plays");
            FyberCallback.AdStarted?.Invoke(this);
            FyberCallback.AdFinished?.Invoke(new AdResult { Status = AdStatus.OK });
        }
    }

    public class RewardedVideoRequester
    {
        RewardedVideoRequester() { }
        public static RewardedVideoRequester Create() { return new RewardedVideoRequester(); }
        public void Request()
        {
            Debug.Log("Fyber: rewarded video requested");
            FyberCallback.AdAvailable?.Invoke(new Ad());
        }
    }

    public static class FyberCallback
    {
        public static Action<Ad> AdAvailable;
        public static Action<AdFormat> AdNotAvailable;
        public static Action<RequestError> RequestFail;
        public static Action<Ad> AdStarted;
        public static Action<AdResult> AdFinished;
    }
}
