/*
 * Manages one rewarded video through Fyber. Update requests a new ad once more than 10 seconds
 * have passed since beginTime and nothing is requested or cached. The callbacks store the returned
 * ad or clear both fields so that polling can retry. PlayVideo starts a cached ad and keeps the
 * finish callback, which runs only when the ad ends with AdStatus.OK.
 */
using System;
using UnityEngine;
using FyberPlugin;

public class Advertisement
{
	static bool isInitialized = false;
	static float beginTime;

	FyberPlugin.Ad ad;
	RewardedVideoRequester request;
	Action onAdFinish;

	public Advertisement()
	{
		Initialize();

		if (isInitialized)
		{
			FyberCallback.AdAvailable += OnAdAvailable;
			FyberCallback.AdNotAvailable += OnAdNotAvailable;
			FyberCallback.RequestFail += OnRequestFail;
			FyberCallback.AdStarted += OnAdStarted;
			FyberCallback.AdFinished += OnAdFinished;
		}
	}

	public static void Initialize()
	{
		if (!isInitialized)
		{
			isInitialized = true;
			beginTime = Time.time;
		}
	}

	public void PlayVideo(Action onAdFinish)
	{
		// With no cached ad the callback runs at once, so the caller continues without a video.
		if (isInitialized && ad != null)
		{
			this.onAdFinish = onAdFinish;
			ad.Start();
			ad = null;
		}
		else if (onAdFinish != null)
			onAdFinish.Invoke();
	}

	public void Update()
	{
		if (isInitialized && Time.time - beginTime > 10 && request == null && ad == null)
		{
			request = RewardedVideoRequester.Create();
			request.Request();
		}
	}

	private void OnAdAvailable(FyberPlugin.Ad ad)
	{
		this.ad = ad;
		request = null;
	}

	private void OnAdNotAvailable(AdFormat adFormat)
	{
		ad = null;
		request = null;
	}

	private void OnRequestFail(RequestError error)
	{
		ad = null;
		request = null;
	}

	private void OnAdStarted(FyberPlugin.Ad ad)
	{
		this.ad = null;
	}

	private void OnAdFinished(AdResult result)
	{
		ad = null;

		if (onAdFinish != null && result.Status == AdStatus.OK)
		{
			onAdFinish.Invoke();
			onAdFinish = null;
		}
	}
}
