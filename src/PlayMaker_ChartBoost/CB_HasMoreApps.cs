/*
 * Tests immediately whether Chartboost has the more-apps page cached for one selected location and
 * raises a success or failure event. OnEnter chooses the location from the first checked flag in a
 * fixed order, records it in the location field and queries Chartboost.hasMoreApps with it. Reset,
 * through ResetAllBool, restores a state where only LocationDefault is checked.
 */
using UnityEngine;
using ChartboostSDK;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("Chartboost Mobile Ad")]
    public class CB_HasMoreApps : FsmStateAction
    {
        /// <summary>
        /// Exactly one location is queried. Priority follows declaration order, so if MainMenu and
        /// Quit are both checked, MainMenu is used.
        /// </summary>
        [Tooltip("If not one selected, Default location - ! just select one !")]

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
        /// Sent when hasMoreApps reports true for the resolved location.
        /// </summary>
        [Tooltip("Event fired when Ad is started")]
        public FsmEvent successEvent;

        /// <summary>
        /// Sent when hasMoreApps reports false for the resolved location.
        /// </summary>
        [Tooltip("Event fired when Ad is failed to load")]
        public FsmEvent failEvent;

        /// <summary>
        /// Not reset on entry. If all flags are unchecked, the previous entry's location is queried
        /// again, and Default is used before any entry.
        /// </summary>
        private CBLocation location = CBLocation.Default;




        /// <summary>
        /// Turns every flag off, then Default on, so only one location stays selected.
        /// </summary>
        public override void Reset()
        {
            ResetAllBool();
            LocationDefault = true;
            location = CBLocation.Default;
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

        /// <summary>
        /// The first checked flag wins, and the rest are skipped by the else-if chain.
        /// </summary>
        public override void OnEnter()
        {
            if (LocationDefault)
            {
                location = CBLocation.Default;
            }
            else if (LocationStartup)
            {
                location = CBLocation.Startup;
            }
            else if (LocationHomeScreen)
            {
                location = CBLocation.HomeScreen;
            }
            else if (LocationMainMenu)
            {
                location = CBLocation.MainMenu;
            }
            else if (LocationGameScreen)
            {
                location = CBLocation.GameScreen;
            }
            else if (LocationAchievements)
            {
                location = CBLocation.Achievements;
            }
            else if (LocationQuests)
            {
                location = CBLocation.Quests;
            }
            else if (LocationPause)
            {
                location = CBLocation.Pause;
            }
            else if (LocationLevelStart)
            {
                location = CBLocation.LevelStart;
            }
            else if (LocationLevelComplete)
            {
                location = CBLocation.LevelComplete;
            }
            else if (LocationTurnComplete)
            {
                location = CBLocation.TurnComplete;
            }
            else if (LocationIAPStore)
            {
                location = CBLocation.IAPStore;
            }
            else if (LocationItemStore)
            {
                location = CBLocation.ItemStore;
            }
            else if (LocationGameOver)
            {
                location = CBLocation.GameOver;
            }
            else if (LocationLeaderBoard)
            {
                location = CBLocation.LeaderBoard;
            }
            else if (LocationSettings)
            {
                location = CBLocation.Settings;
            }
            else if (LocationQuit)
            {
                location = CBLocation.Quit;
            }

            // The query answers synchronously, and every entry fires one of the two events. Finish
            // is not called here.
            if (Chartboost.hasMoreApps(location))
            {
                Fsm.Event(successEvent);
            }
            else
            {
                Fsm.Event(failEvent);
            }
        }





    }
}
