// Stand-in for the Chartboost ad SDK: ads are cached, checked and shown per location in memory, and the callbacks are
// raised as the service would. Click, close, dismiss and complete come from the person watching the ad, so the
// callbacks are public fields that whoever plays that person can raise.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
	public enum CBLocation
	{
		Default,
		Startup,
		HomeScreen,
		MainMenu,
		GameScreen,
		Achievements,
		Quests,
		Pause,
		LevelStart,
		LevelComplete,
		TurnComplete,
		IAPStore,
		ItemStore,
		GameOver,
		LeaderBoard,
		Settings,
		Quit
	}

	public enum CBImpressionError
	{
		/// <summary>
		/// This stub has only NoAdFound, while the SDK's error enum lists more reasons.
		/// </summary>
		NoAdFound
	}

	public static class Chartboost
	{
		public static Action<CBLocation> didCacheInterstitial;
		public static Action<CBLocation> didDisplayInterstitial;
		public static Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
		public static Action<CBLocation> didClickInterstitial;
		public static Action<CBLocation> didCloseInterstitial;
		public static Action<CBLocation> didDismissInterstitial;

		public static Action<CBLocation> didCacheMoreApps;
		public static Action<CBLocation> didDisplayMoreApps;
		public static Action<CBLocation, CBImpressionError> didFailToLoadMoreApps;
		public static Action<CBLocation> didClickMoreApps;
		public static Action<CBLocation> didCloseMoreApps;
		public static Action<CBLocation> didDismissMoreApps;

		public static Action<CBLocation> didCacheRewardedVideo;
		public static Action<CBLocation> didDisplayRewardedVideo;
		public static Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;
		public static Action<CBLocation> didClickRewardedVideo;
		public static Action<CBLocation> didCloseRewardedVideo;
		public static Action<CBLocation> didDismissRewardedVideo;
		public static Action<CBLocation, int> didCompleteRewardedVideo;

		private static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
		private static readonly HashSet<CBLocation> moreApps = new HashSet<CBLocation>();
		private static readonly HashSet<CBLocation> rewardedVideos = new HashSet<CBLocation>();

		public static void cacheInterstitial(CBLocation location)
		{
			Cache(interstitials, location, didCacheInterstitial);
		}

		public static bool hasInterstitial(CBLocation location)
		{
			return interstitials.Contains(location);
		}

		public static void showInterstitial(CBLocation location)
		{
			Show(interstitials, location, didDisplayInterstitial, didFailToLoadInterstitial);
		}

		public static void cacheMoreApps(CBLocation location)
		{
			Cache(moreApps, location, didCacheMoreApps);
		}

		public static bool hasMoreApps(CBLocation location)
		{
			return moreApps.Contains(location);
		}

		public static void showMoreApps(CBLocation location)
		{
			Show(moreApps, location, didDisplayMoreApps, didFailToLoadMoreApps);
		}

		public static void cacheRewardedVideo(CBLocation location)
		{
			Cache(rewardedVideos, location, didCacheRewardedVideo);
		}

		public static bool hasRewardedVideo(CBLocation location)
		{
			return rewardedVideos.Contains(location);
		}

		public static void showRewardedVideo(CBLocation location)
		{
			Show(rewardedVideos, location, didDisplayRewardedVideo, didFailToLoadRewardedVideo);
		}

		/// <summary>
		/// Here the callbacks run synchronously inside the cache and show calls, before those calls
		/// return; the SDK raises them later, once the ad service answers.
		/// </summary>
		private static void Cache(HashSet<CBLocation> cached, CBLocation location, Action<CBLocation> didCache)
		{
			cached.Add(location);
			didCache?.Invoke(location);
		}

		// A shown ad is used up: showing again at the same location needs a new cache.
		private static void Show(HashSet<CBLocation> cached, CBLocation location, Action<CBLocation> didDisplay, Action<CBLocation, CBImpressionError> didFailToLoad)
		{
			if (cached.Remove(location))
			{
				didDisplay?.Invoke(location);
			}
			else
			{
				didFailToLoad?.Invoke(location, CBImpressionError.NoAdFound);
			}
		}
	}
}
