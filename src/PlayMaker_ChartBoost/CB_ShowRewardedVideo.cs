/*
 * Plays a Chartboost rewarded video at a location picked in the inspector and relays the SDK's
 * rewarded-video callbacks, including completion, to the state machine as events. OnEnter turns
 * the flags into a CBLocation, attaches six handlers to Chartboost's static rewarded-video events,
 * then calls showRewardedVideo. Each handler logs the callback, sends its FsmEvent and finishes
 * the action; OnExit detaches the handlers, so callbacks reach this action only while its state is
 * active. Pair it with CB_HasRewardedVideo to check availability before showing.
 */
using UnityEngine;
using ChartboostSDK;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Chartboost Mobile Ad")]
	public class CB_ShowRewardedVideo :  FsmStateAction
	{
		[Tooltip("If not one selected, Default location - just select one")]
		public bool LocationDefault;
		/// <summary>
		/// The first true flag in OnEnter's order decides the location; the rest are ignored.
		/// </summary>
		public bool LocationStartup;
		public bool LocationHomeScreen;
		public bool LocationMainMenu;
		public bool LocationGameScreen;
		public bool LocationAchievements;
		public bool LocationQuests;
		public bool LocationPause;
		public bool LocationLevelStart;
		public bool LocationLevelComplete;
		public bool LocationTurnComplete;
		public bool LocationIAPStore;
		public bool LocationItemStore;
		public bool LocationGameOver;
		public bool LocationLeaderBoard;
		public bool LocationSettings;
		public bool LocationQuit;

		/// <summary>
		/// Sent by didCompleteRewardedVideo; the reward amount is not passed with it.
		/// </summary>
		public FsmEvent didCompleteRewardedVideoEvent;
		public FsmEvent didFailToLoadRewardedVideoEvent;
		public FsmEvent didDisplayRewardedVideoEvent;
		public FsmEvent didClickRewardedVideoEvent;
		public FsmEvent didCloseRewardedVideoEvent;
		public FsmEvent didDismissRewardedVideoEvent;

		
		/// <summary>
		/// Only changed by OnEnter when some flag other than LocationDefault is true; otherwise it
		/// keeps its earlier value.
		/// </summary>
		private CBLocation location = CBLocation.Default;

		
		/// <summary>
		/// Restores a single chosen flag, LocationDefault, resets the stored location to match and
		/// detaches handlers left from an earlier entry.
		/// </summary>
		public override void Reset ()
		{
			ResetAllBool ();
			LocationDefault = true;
			location = CBLocation.Default;
			
			ResetDelegate();
		}
		private void ResetAllBool()
		{
			LocationDefault = false;
			LocationStartup = false;
			LocationHomeScreen = false;
			LocationMainMenu = false;
			LocationGameScreen = false;
			LocationAchievements = false;
			LocationQuests = false;
			LocationPause = false;
			LocationLevelStart = false;
			LocationLevelComplete = false;
			LocationTurnComplete = false;
			LocationIAPStore = false;
			LocationItemStore = false;
			LocationGameOver = false;
			LocationLeaderBoard = false;
			LocationSettings = false;
			LocationQuit = false;
		}
		public override void OnEnter ()
		{
			// LocationDefault has no branch here; it only takes effect when every other flag is
			// false, so, e.g., LocationDefault plus LocationLevelStart plays at LevelStart.
			if(LocationStartup){
				location = CBLocation.Startup;
			}else if(LocationHomeScreen){
				location = CBLocation.HomeScreen;
			}else if(LocationMainMenu){
				location = CBLocation.MainMenu;
			}else if(LocationGameScreen){
				location = CBLocation.GameScreen;
			}else if(LocationAchievements){
				location = CBLocation.Achievements;
			}else if(LocationQuests){
				location = CBLocation.Quests;
			}else if(LocationPause){
				location = CBLocation.Pause;
			}else if(LocationLevelStart){
				location = CBLocation.LevelStart;
			}else if(LocationLevelComplete){
				location = CBLocation.LevelComplete;
			}else if(LocationTurnComplete){
				location = CBLocation.TurnComplete;
			}else if(LocationIAPStore){
				location = CBLocation.IAPStore;
			}else if(LocationItemStore){
				location = CBLocation.ItemStore;
			}else if(LocationGameOver){
				location = CBLocation.GameOver;
			}else if(LocationLeaderBoard){
				location = CBLocation.LeaderBoard;
			}else if(LocationSettings){
				location = CBLocation.Settings;
			}else if(LocationQuit){
				location = CBLocation.Quit;
			}

			// Attach first: a callback raised during showRewardedVideo would otherwise find no
			// handler.
			SetDelegate();
			Chartboost.showRewardedVideo (location);
		}

		/// <summary>
		/// Needed because the events are static: left attached, they would keep this action alive
		/// and send its events after the state has been left.
		/// </summary>
		public override void OnExit ()
		{
			ResetDelegate();
		}
		
		/// <summary>
		/// Removes all six handlers that SetDelegate adds, one for one.
		/// </summary>
		private void ResetDelegate()
		{
			Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
			Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
			Chartboost.didDisplayRewardedVideo -= didDisplayRewardedVideo;
			Chartboost.didClickRewardedVideo -= didClickRewardedVideo;
			Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
			Chartboost.didDismissRewardedVideo -= didDismissRewardedVideo;
		}
		/// <summary>
		/// One subscription per event each time OnEnter runs; ResetDelegate in OnExit undoes it.
		/// </summary>
		private void SetDelegate()
		{
			Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
			Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
			Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;
			Chartboost.didClickRewardedVideo += didClickRewardedVideo;
			Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
			Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
		}
		
		/// <summary>
		/// The reward is only logged; nothing stores it or hands it to the FSM, so a state that
		/// needs the amount can't read it from this action.
		/// </summary>
		void didCompleteRewardedVideo(CBLocation location, int reward)
		{
			UnityEngine.Debug.Log(string.Format("didCompleteRewardedVideo: reward {0} at location {1}", reward, location));
			Fsm.Event(didCompleteRewardedVideoEvent);
			Finish();
		}
		/// <summary>
		/// Like the other handlers it calls Finish, so display alone ends the action, yet later
		/// callbacks such as completion still send their events until OnExit detaches them.
		/// </summary>
		void didDisplayRewardedVideo(CBLocation location)
		{
			UnityEngine.Debug.Log("didDisplayRewardedVideo: "+location);
			Fsm.Event(didDisplayRewardedVideoEvent);
			Finish();
		}
		/// <summary>
		/// The CBImpressionError is logged but not passed on; the FSM sees only the failure event.
		/// </summary>
		void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error)
		{
			UnityEngine.Debug.Log(string.Format("didFailToLoadRewardedVideo: {0} at location {1}", error, location));
			Fsm.Event(didFailToLoadRewardedVideoEvent);
			Finish();
		}
		
		void didClickRewardedVideo(CBLocation location)
		{
			UnityEngine.Debug.Log("didClickRewardedVideo: "+location);
			Fsm.Event(didClickRewardedVideoEvent);
			Finish();
		}
		
		void didCloseRewardedVideo(CBLocation location)
		{
			UnityEngine.Debug.Log("didCloseRewardedVideo: "+location);
			Fsm.Event(didCloseRewardedVideoEvent);
			Finish();
		}
		
		void didDismissRewardedVideo(CBLocation location)
		{
			UnityEngine.Debug.Log("didDismissRewardedVideo: "+location);
			Fsm.Event(didDismissRewardedVideoEvent);
			Finish();
		}
	}
}
