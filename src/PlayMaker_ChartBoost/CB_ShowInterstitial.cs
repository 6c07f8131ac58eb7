/*
 * Shows a Chartboost interstitial at a location chosen in the inspector and turns the SDK's
 * interstitial callbacks into state machine events. OnEnter resolves the location from the flags,
 * attaches five handlers to Chartboost's static interstitial events, then asks the SDK to show the
 * ad. Whichever handler runs first logs the callback, sends its matching FsmEvent and finishes the
 * action. OnExit detaches the handlers, so they are attached only while the state is active.
 */
using UnityEngine;
using ChartboostSDK;


namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("Chartboost Mobile Ad")]
	public class CB_ShowInterstitial :  FsmStateAction
	{
		[Tooltip("If not one selected, Default location - just select one")]
		public bool LocationDefault;
		/// <summary>
		/// Several flags may be true; the first true one in OnEnter's test order wins.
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
		/// Each is sent by its matching handler for whatever location the SDK reports; the handlers
		/// don't compare it with the location this action asked for.
		/// </summary>
		public FsmEvent didFailToLoadInterstitialEvent;
		public FsmEvent didDisplayInterstitialEvent;
		public FsmEvent didClickInterstitialEvent;
		public FsmEvent didCloseInterstitialEvent;
		public FsmEvent didDismissInterstitialEvent;

		/// <summary>
		/// Keeps its value between entries when no flag other than LocationDefault is true.
		/// </summary>
		private CBLocation location = CBLocation.Default;

		
		public override void Reset ()
		{
			ResetAllBool ();
			LocationDefault = true;
			location = CBLocation.Default;
			
			// Detaches any handlers an earlier entry left attached, so resetting does not leave
			// this action hooked to the static events.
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
			// LocationDefault is never tested here; Default applies only because the field already
			// holds it, so any other true flag overrides it, e.g. Default plus Pause shows at
			// Pause.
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

			// Attaching before the show call means a callback raised while showInterstitial is
			// running already reaches these handlers.
			SetDelegate();
			Chartboost.showInterstitial (location);
		}

		/// <summary>
		/// Without this, the static events would keep referencing this action and could send its
		/// events after the state has been left.
		/// </summary>
		public override void OnExit ()
		{
			ResetDelegate();
		}

		private void ResetDelegate()
		{
			Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
			Chartboost.didDisplayInterstitial -= didDisplayInterstitial;
			Chartboost.didClickInterstitial -= didClickInterstitial;
			Chartboost.didCloseInterstitial -= didCloseInterstitial;
			Chartboost.didDismissInterstitial -= didDismissInterstitial;
		}
		/// <summary>
		/// Called once per entry and balanced by ResetDelegate in OnExit, so each entry adds one
		/// subscription per event and each exit removes it.
		/// </summary>
		private void SetDelegate()
		{
			Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
			Chartboost.didDisplayInterstitial += didDisplayInterstitial;
			Chartboost.didClickInterstitial += didClickInterstitial;
			Chartboost.didCloseInterstitial += didCloseInterstitial;
			Chartboost.didDismissInterstitial += didDismissInterstitial;
		}
		/// <summary>
		/// Every handler logs, sends its event, then calls Finish; the first callback ends the
		/// action, but handlers stay attached until OnExit, so a later callback, such as close
		/// after display, still sends its event if the state is still active.
		/// </summary>
		void didDisplayInterstitial(CBLocation location)
		{
			UnityEngine.Debug.Log("didDisplayInterstitial: "+location);
			Fsm.Event(didDisplayInterstitialEvent);
			Finish();
		}
		
		/// <summary>
		/// The CBImpressionError appears only in the log; the state machine gets the failure event
		/// without it.
		/// </summary>
		void didFailToLoadInterstitial(CBLocation location, CBImpressionError error)
		{
			UnityEngine.Debug.Log(string.Format("didFailToLoadInterstitial: {0} at location {1}", error, location));
			Fsm.Event(didFailToLoadInterstitialEvent);
			Finish();
		}
		
		void didClickInterstitial(CBLocation location)
		{
			UnityEngine.Debug.Log("didClickInterstitial: "+location);
			Fsm.Event(didClickInterstitialEvent);
			Finish();
		}
		
		void didCloseInterstitial(CBLocation location)
		{
			UnityEngine.Debug.Log("didCloseInterstitial: "+location);
			Fsm.Event(didCloseInterstitialEvent);
			Finish();
		}
		
		void didDismissInterstitial(CBLocation location)
		{
			UnityEngine.Debug.Log("didDismissInterstitial: "+location);
			Fsm.Event(didDismissInterstitialEvent);
			Finish();
		}
		
	}
}
