using System.Linq;
using ChartboostSDK;
using Example;
using HutongGames.PlayMaker;
using Xunit;

// The Chartboost stand-in keeps its ads in a static class: tests run one at a time, and each uses locations of its own.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public class ActionTests
	{
		/// <summary>
		/// Compares by name, because FsmEvent has no equality of its own and Enter makes new event
		/// objects for every action.
		/// </summary>
		private static string[] Sent(Fsm fsm)
		{
			return fsm.SentEvents.Select(e => e.Name).ToArray();
		}

		[Theory]
		[InlineData("Interstitial")]
		[InlineData("MoreApps")]
		[InlineData("RewardedVideo")]
		public void CacheSendsEachTickedLocationsSuccessEventAndFinishes(string kind)
		{
			var fsm = new Fsm();
			var action = Program.Enter(fsm, "CB_Cache" + kind, "LocationGameOver", "LocationPause");
			// The expected order does not follow the ticked list: GameOver is ticked first, yet
			// Pause's event comes first.
			Assert.Equal(new[] { "SuccessForLocationPause", "SuccessForLocationGameOver" }, Sent(fsm));
			Assert.True(action.Finished);
		}

		[Theory]
		[InlineData("Interstitial")]
		[InlineData("MoreApps")]
		[InlineData("RewardedVideo")]
		public void CacheEnteredAgainSendsItsSuccessEventOnce(string kind)
		{
			var fsm = new Fsm();
			Program.Enter(fsm, "CB_Cache" + kind, "LocationTurnComplete");
			Program.Enter(fsm, "CB_Has" + kind, "LocationTurnComplete");
			Program.Enter(fsm, "CB_Cache" + kind, "LocationTurnComplete");
			// Three events, not four: entering CB_Has exits the first Cache action, so only the
			// second one reports its success when it caches again.
			Assert.Equal(new[] { "SuccessForLocationTurnComplete", "successEvent", "SuccessForLocationTurnComplete" }, Sent(fsm));
		}

		// A location for each kind, where no other kind is cached.
		[Theory]
		[InlineData("Interstitial", "HomeScreen")]
		[InlineData("MoreApps", "GameScreen")]
		[InlineData("RewardedVideo", "Quests")]
		public void HasSendsSuccessWhereItsKindIsCached(string kind, string location)
		{
			var fsm = new Fsm();
			Program.Enter(fsm, "CB_Cache" + kind, "Location" + location);
			Program.Enter(fsm, "CB_Has" + kind, "Location" + location);
			// Has answers through its own successEvent, not a per-location event.
			Assert.Equal(new[] { "SuccessForLocation" + location, "successEvent" }, Sent(fsm));
		}

		[Theory]
		[InlineData("Interstitial")]
		[InlineData("MoreApps")]
		[InlineData("RewardedVideo")]
		public void ShowDisplaysACachedAdAndFinishes(string kind)
		{
			// Cached on a separate Fsm so the assertion sees only the show's events.
			Program.Enter(new Fsm(), "CB_Cache" + kind, "LocationMainMenu");
			var fsm = new Fsm();
			var action = Program.Enter(fsm, "CB_Show" + kind, "LocationMainMenu");
			Assert.Equal(new[] { "didDisplay" + kind + "Event" }, Sent(fsm));
			Assert.True(action.Finished);
		}

		[Theory]
		[InlineData("Interstitial")]
		[InlineData("MoreApps")]
		[InlineData("RewardedVideo")]
		public void HasFailsAndShowFailsToLoadWhereNothingIsCached(string kind)
		{
			var fsm = new Fsm();
			Program.Enter(fsm, "CB_Has" + kind, "LocationQuit");
			var show = Program.Enter(fsm, "CB_Show" + kind, "LocationQuit");
			// Show still finishes when the ad fails to load with NoAdFound.
			Assert.Equal(new[] { "failEvent", "didFailToLoad" + kind + "Event" }, Sent(fsm));
			Assert.True(show.Finished);
		}

		[Theory]
		[InlineData("Interstitial")]
		[InlineData("MoreApps")]
		[InlineData("RewardedVideo")]
		public void ShowSendsTheWatchersClickCloseAndDismiss(string kind)
		{
			Program.Enter(new Fsm(), "CB_Cache" + kind, "LocationLevelStart");
			var fsm = new Fsm();
			Program.Enter(fsm, "CB_Show" + kind, "LocationLevelStart");
			// Raise parses "LevelStart" into the CBLocation parameter with Enum.Parse. This plays
			// the watcher's click, close and dismiss while the show is still the active action.
			Program.Raise("didClick" + kind, "LevelStart");
			Program.Raise("didClose" + kind, "LevelStart");
			Program.Raise("didDismiss" + kind, "LevelStart");
			Assert.Equal(new[] { "didDisplay" + kind + "Event", "didClick" + kind + "Event", "didClose" + kind + "Event", "didDismiss" + kind + "Event" }, Sent(fsm));
		}

		[Theory]
		[InlineData("Interstitial")]
		[InlineData("MoreApps")]
		[InlineData("RewardedVideo")]
		public void ShowSendsNothingOnceItsStateIsExited(string kind)
		{
			Program.Enter(new Fsm(), "CB_Cache" + kind, "LocationItemStore");
			var fsm = new Fsm();
			Program.Enter(fsm, "CB_Show" + kind, "LocationItemStore");
			// Entering Has exits the show. Has fails because the show used up the cached ad, and
			// the close raised afterwards adds nothing.
			Program.Enter(fsm, "CB_Has" + kind, "LocationItemStore");
			Program.Raise("didClose" + kind, "ItemStore");
			Assert.Equal(new[] { "didDisplay" + kind + "Event", "failEvent" }, Sent(fsm));
		}

		[Fact]
		public void ShowRewardedVideoSendsTheWatchersComplete()
		{
			Program.Enter(new Fsm(), "CB_CacheRewardedVideo", "LocationLevelComplete");
			var fsm = new Fsm();
			Program.Enter(fsm, "CB_ShowRewardedVideo", "LocationLevelComplete");
			// Invokes the delegate directly, which throws if nothing is subscribed, so this relies
			// on the active show having hooked it. The 25 fills the int parameter.
			Chartboost.didCompleteRewardedVideo(CBLocation.LevelComplete, 25);
			Assert.Equal(new[] { "didDisplayRewardedVideoEvent", "didCompleteRewardedVideoEvent" }, Sent(fsm));
		}

		[Theory]
		[InlineData("Interstitial")]
		[InlineData("MoreApps")]
		[InlineData("RewardedVideo")]
		public void HasAndShowUseDefaultWhereNoLocationIsTicked(string kind)
		{
			var fsm = new Fsm();
			Program.Enter(fsm, "CB_Cache" + kind, "LocationDefault");
			// With no location ticked, every location bool is false, and the expected events show
			// Default being used.
			Program.Enter(fsm, "CB_Has" + kind);
			Program.Enter(fsm, "CB_Show" + kind);
			Assert.Equal(new[] { "SuccessForLocationDefault", "successEvent", "didDisplay" + kind + "Event" }, Sent(fsm));
		}

		[Fact]
		public void HasAnswersOnlyForItsOwnKind()
		{
			Program.Enter(new Fsm(), "CB_CacheInterstitial", "LocationAchievements");
			var fsm = new Fsm();
			// Only an interstitial is cached here, so Has fails for both MoreApps and
			// RewardedVideo.
			Program.Enter(fsm, "CB_HasMoreApps", "LocationAchievements");
			Program.Enter(fsm, "CB_HasRewardedVideo", "LocationAchievements");
			Assert.Equal(new[] { "failEvent", "failEvent" }, Sent(fsm));
		}
	}
}
