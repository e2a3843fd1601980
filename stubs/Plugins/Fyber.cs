// Stand-in for the Fyber ads plug-in (namespace FyberPlugin): no ad is ever available; a request
// answers "not available" through FyberCallback and an ad never ends with a reward.
using System;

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
        public void Start() { FyberCallback.Finish(new AdResult { Status = AdStatus.Error }); }
    }

    public class RewardedVideoRequester
    {
        RewardedVideoRequester() { }
        public static RewardedVideoRequester Create() { return new RewardedVideoRequester(); }
        public void Request() { FyberCallback.NotAvailable(AdFormat.REWARDED_VIDEO); }
    }

    public static class FyberCallback
    {
        public static event Action<Ad> AdAvailable;
        public static event Action<AdFormat> AdNotAvailable;
        public static event Action<RequestError> RequestFail;
        public static event Action<Ad> AdStarted;
        public static event Action<AdResult> AdFinished;

        internal static void NotAvailable(AdFormat format) { AdNotAvailable?.Invoke(format); }
        internal static void Finish(AdResult result) { AdFinished?.Invoke(result); }
    }
}
