/*
 * Starts Chartboost caching of rewarded videos for each checked location and reports each cache
 * completion as a PlayMaker event. OnEnter attaches didCacheRewardedVideo to the static
 * Chartboost.didCacheRewardedVideo event, then calls cacheRewardedVideo once per checked flag. The
 * handler maps the reported location to its paired success event and calls Finish. OnExit and
 * Reset both detach the handler.
 */
using UnityEngine;
using ChartboostSDK;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("Chartboost Mobile Ad")]
    public class CB_CacheRewardedVideo : FsmStateAction
    {
        /// <summary>
        /// Only LocationDefault carries this tooltip. Any number of flags may be checked, each
        /// yielding one request. With none checked, no request is sent, and the action ends only if
        /// some unrelated completion arrives.
        /// </summary>
        [Tooltip("Location you want to cache the rewarded videos")]

        public bool LocationDefault;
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
        /// Each event matches the Location flag with the same suffix, and Settings uses
        /// SuccessForLocationnSettings. An unset field reaches Fsm.Event as null.
        /// </summary>
        public FsmEvent SuccessForLocationDefault;
        public FsmEvent SuccessForLocationStartup;
        public FsmEvent SuccessForLocationHomeScreen;
        public FsmEvent SuccessForLocationMainMenu;
        public FsmEvent SuccessForLocationGameScreen;
        public FsmEvent SuccessForLocationAchievements;
        public FsmEvent SuccessForLocationQuests;
        public FsmEvent SuccessForLocationPause;
        public FsmEvent SuccessForLocationLevelStart;
        public FsmEvent SuccessForLocationLevelComplete;
        public FsmEvent SuccessForLocationTurnComplete;
        public FsmEvent SuccessForLocationIAPStore;
        public FsmEvent SuccessForLocationItemStore;
        public FsmEvent SuccessForLocationGameOver;
        public FsmEvent SuccessForLocationLeaderBoard;
        public FsmEvent SuccessForLocationnSettings;
        public FsmEvent SuccessForLocationQuit;



        /// <summary>
        /// Resets all success events to null and sets LocationDefault to true. The remaining
        /// location flags are not cleared, so previously checked ones stay on together with
        /// Default. The handler is detached as well.
        /// </summary>
        public override void Reset()
        {
            SuccessForLocationDefault = null;
            SuccessForLocationStartup = null;
            SuccessForLocationHomeScreen = null;
            SuccessForLocationMainMenu = null;
            SuccessForLocationGameScreen = null;
            SuccessForLocationAchievements = null;
            SuccessForLocationQuests = null;
            SuccessForLocationPause = null;
            SuccessForLocationLevelStart = null;
            SuccessForLocationLevelComplete = null;
            SuccessForLocationTurnComplete = null;
            SuccessForLocationIAPStore = null;
            SuccessForLocationItemStore = null;
            SuccessForLocationGameOver = null;
            SuccessForLocationLeaderBoard = null;
            SuccessForLocationnSettings = null;
            SuccessForLocationQuit = null;
            LocationDefault = true;
            Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
        }


        public override void OnEnter()
        {
            // Attaching first ensures a completion raised while or just after cacheRewardedVideo
            // runs is delivered to the handler.
            SetupDelegates();
            CacheRewardedVideo();
        }

        public override void OnExit()
        {
            // Detaching on exit prevents completions from sending events once the state is
            // inactive. It is a no-op if the handler was not attached.
            Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
        }

        private void SetupDelegates()
        {
            // Because the Chartboost event is static, completions from rewarded-video requests
            // made by other code are delivered here too while attached.
            Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
        }

        /// <summary>
        /// Independent checks mean multiple requests. For example, LevelStart and GameOver checked
        /// send LevelStart first, then GameOver.
        /// </summary>
        private void CacheRewardedVideo()
        {

            if (LocationDefault)
            {
                Chartboost.cacheRewardedVideo(CBLocation.Default);
            }
            if (LocationStartup)
            {
                Chartboost.cacheRewardedVideo(CBLocation.Startup);
            }
            if (LocationHomeScreen)
            {
                Chartboost.cacheRewardedVideo(CBLocation.HomeScreen);
            }
            if (LocationMainMenu)
            {
                Chartboost.cacheRewardedVideo(CBLocation.MainMenu);
            }
            if (LocationGameScreen)
            {
                Chartboost.cacheRewardedVideo(CBLocation.GameScreen);
            }
            if (LocationAchievements)
            {
                Chartboost.cacheRewardedVideo(CBLocation.Achievements);
            }
            if (LocationQuests)
            {
                Chartboost.cacheRewardedVideo(CBLocation.Quests);
            }
            if (LocationPause)
            {
                Chartboost.cacheRewardedVideo(CBLocation.Pause);
            }
            if (LocationLevelStart)
            {
                Chartboost.cacheRewardedVideo(CBLocation.LevelStart);
            }
            if (LocationLevelComplete)
            {
                Chartboost.cacheRewardedVideo(CBLocation.LevelComplete);
            }
            if (LocationTurnComplete)
            {
                Chartboost.cacheRewardedVideo(CBLocation.TurnComplete);
            }
            if (LocationIAPStore)
            {
                Chartboost.cacheRewardedVideo(CBLocation.IAPStore);
            }
            if (LocationItemStore)
            {
                Chartboost.cacheRewardedVideo(CBLocation.ItemStore);
            }
            if (LocationGameOver)
            {
                Chartboost.cacheRewardedVideo(CBLocation.GameOver);
            }
            if (LocationLeaderBoard)
            {
                Chartboost.cacheRewardedVideo(CBLocation.LeaderBoard);
            }
            if (LocationSettings)
            {
                Chartboost.cacheRewardedVideo(CBLocation.Settings);
            }
            if (LocationQuit)
            {
                Chartboost.cacheRewardedVideo(CBLocation.Quit);
            }
        }

        /// <summary>
        /// Any reported location is accepted, not just requested ones. The first completion picks
        /// the event and ends the action. Later completions still run this handler until OnExit
        /// detaches it.
        /// </summary>
        private void didCacheRewardedVideo(CBLocation location)
        {
            if (location == CBLocation.Default) { Fsm.Event(SuccessForLocationDefault); }
            if (location == CBLocation.Startup) { Fsm.Event(SuccessForLocationStartup); }
            if (location == CBLocation.HomeScreen) { Fsm.Event(SuccessForLocationHomeScreen); }
            if (location == CBLocation.MainMenu) { Fsm.Event(SuccessForLocationMainMenu); }
            if (location == CBLocation.GameScreen) { Fsm.Event(SuccessForLocationGameScreen); }
            if (location == CBLocation.Achievements) { Fsm.Event(SuccessForLocationAchievements); }
            if (location == CBLocation.Quests) { Fsm.Event(SuccessForLocationQuests); }
            if (location == CBLocation.Pause) { Fsm.Event(SuccessForLocationPause); }
            if (location == CBLocation.LevelStart) { Fsm.Event(SuccessForLocationLevelStart); }
            if (location == CBLocation.LevelComplete) { Fsm.Event(SuccessForLocationLevelComplete); }
            if (location == CBLocation.TurnComplete) { Fsm.Event(SuccessForLocationTurnComplete); }
            if (location == CBLocation.IAPStore) { Fsm.Event(SuccessForLocationIAPStore); }
            if (location == CBLocation.ItemStore) { Fsm.Event(SuccessForLocationItemStore); }
            if (location == CBLocation.GameOver) { Fsm.Event(SuccessForLocationGameOver); }
            if (location == CBLocation.LeaderBoard) { Fsm.Event(SuccessForLocationLeaderBoard); }
            if (location == CBLocation.Settings) { Fsm.Event(SuccessForLocationnSettings); }
            if (location == CBLocation.Quit) { Fsm.Event(SuccessForLocationQuit); }

            // Called unconditionally, so even a location with no matching branch finishes the
            // action.
            Finish();
        }

    }
}
