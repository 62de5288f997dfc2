/*
 * Runs one round of a lane-crossing game. It loads prefabs, textures and sounds from Resources,
 * spawns the player with a follower object, builds rows of obstacles and pickups, moves the player
 * from touch input and switches screens through a state value that OnGUI reads. Start calls
 * setData, which loads assets, spawns the first player through MainClone and builds the level's
 * obstacles. Update keeps the follower on the player and respawns a player who leaves the play
 * area. OnGUI dispatches on buttonclicked to the in-game, pause, settings, game-over and quit
 * screens. Static lists and counters let other scripts reach the live player and the scores, and
 * Replay resets this state and calls Start again. The audio code expects an AudioSource on this
 * object and on each of its first five children, addressed by child index.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
//Game control script This script is globally used.
public class GameControl : MonoBehaviour 
{	
	/// <summary>
	/// level_Current is 1, 2 or 3 for the level branches below; time_Current picks which stored
	/// best score (1, 2 or 3) is updated and shown on game over.
	/// </summary>
	public int level_Current, time_Current;
	
	/// <summary>
	/// Child 0 plays carPassingBy and obstacle sounds, child 1 the reach and treasure sounds, child
	/// 2 the timer warning, child 3 walking and child 4 the game-over clip; this object's own
	/// AudioSource plays the level background clip.
	/// </summary>
	public AudioClip cityBgSound,snowBgSound,desertBgSound,carPassingBy,timerSound, timmerSound2, glidderCoughtSound, sandDuneCoughtSound, treasureBoxGenerateSound, 
						 treasureBoxCollectionSound, gameOverSound, playerReachSound, walkingSound;
				 
	public AudioClip		[]	deathSound			=	new AudioClip[3];
	public AudioClip		[]	carSkidSound		=	new AudioClip[5];
	public AudioClip		[]	manHoleSound		=	new AudioClip[2];
	/// <summary>
	/// Kept in step with snowObstacles, so a respawned snow obstacle at index n plays
	/// snowObstacleAudio[n]; only element 0 of desertObstacleAudio is used here.
	/// </summary>
	public	AudioClip		[]	snowObstacleAudio	=	new AudioClip[8];
	public	AudioClip		[]	desertObstacleAudio	=	new AudioClip[8];
	
	Transform	gliderAnimationOff;
			
	/// <summary>
	/// Starts at 1, is incremented by Clone each time an arrived player is replaced, and is reset
	/// to 1 by Replay.
	/// </summary>
	public static int maxObject = 1;
	/// <summary>
	/// Holds the live player; the code reads instances[0] throughout and expects at most one entry,
	/// added by MainClone after callers clear the list.
	/// </summary>
	public static List<GameObject> instances = new List<GameObject>();
	/// <summary>
	/// Players who reached the far side are parked here; when exactly five have collected, Update
	/// destroys them all and clears the list.
	/// </summary>
	public static List<GameObject> reachPlayer = new List<GameObject>();
	/// <summary>
	/// Obstacles spawned at z 6.5 by the initial generators go in instances_lc and those at z -6.5
	/// in instances_rc; respawned obstacles are not added to either list.
	/// </summary>
	public static List<GameObject> instances_lc = new List<GameObject>();
	public static List<GameObject> instances_rc = new List<GameObject>();
	
	/// <summary>
	/// Filled by SharedInstance on first access and null until then.
	/// </summary>
	private static GameControl _instance = null;
	//shared instance enables other script to access current level and time so function can be called globally for 1 level & time 
		public static GameControl SharedInstance 
		{
			get
			{
					// FindObjectOfType runs only while the cache is empty, so later reads reuse
					// the stored reference; if the scene has no GameControl the getter returns
					// null.
					if (_instance == null)
					{
						_instance = FindObjectOfType(typeof(GameControl)) as GameControl;
					}
					return _instance;
			}
		}
			
	/*********************For Glidder ********************************/
		
			public static int LEVEL2UNLOCKER; //Variable for Level2 Unlocking
			public static int LEVEL2UNLOCKERTEMP; // temp for level2 unlocking
	
			/// <summary>
			/// Treasure score for the round, copied from MenuScript at Start and Replay; level 1
			/// treats 10000 as its goal, and level 2 shows the amount above 10000 against a goal of
			/// 20000.
			/// </summary>
			public static int CURRENT_TREASUREBOX_SCORE; // maintain currnet score in treasure box
			/// <summary>
			/// Copy of CURRENT_TREASUREBOX_SCORE refreshed in every Update; the end-of-round checks
			/// in InGame and GameOver read this copy.
			/// </summary>
			public static int ACTUAL_TRASURE_BOX_SCORE;
		
	//GUITextures and Styles
	
		public Texture2D Settings_Label;
		public Texture2D Sound_Music_Label;
		
		public Texture2D GameOverBackGround;
	
		public Texture2D ScoreBackGround;
	
		public Texture 	Sound_On_Button, Sound_Off_Button;
	
		public GUIStyle BackButton, YesButtonForQuit, NoButtonForQuit;
	
		/// <summary>
		/// 0 or 1; it is set to 1 when the last-ten-seconds sound starts, so the sound starts once,
		/// and back to 0 when more than ten seconds remain.
		/// </summary>
		public int warningSound;
	
		/// <summary>
		/// Round length, compared with the elapsed seconds in counter and set outside this class;
		/// the value 100000000 switches InGame to a count-up clock with no time-out.
		/// </summary>
		public static int L_counter;
		//Different Panes for Obtacle Car
		public GameObject[] cars;
			
		public GameObject[]	snowObstacles;
			
		public GameObject[]	mauntainObstacles;
	
		public GameObject BloodSplatterTemp;
	
		/// <summary>
		/// Loaded by setData from four prefabs; this class loads them but does not spawn them.
		/// </summary>
		public GameObject[] BloodSplatter = new GameObject[4];
		
		/// <summary>
		/// The three level 1 rabbit holes, spawned by generateBlackHoles and destroyed by
		/// DestoyBlackHoles.
		/// </summary>
		public GameObject[] blackHoleTemp = new GameObject[3];

		/// <summary>
		/// While true, every movement method returns without moving; this class only clears it, on
		/// spawn and on replay.
		/// </summary>
		public bool checkPlayerHasPowerUp;
			
		/// <summary>
		/// True while a glider or sand dune spawned here is in the scene, so MainClone and Replay
		/// know there is one to destroy.
		/// </summary>
		public bool CheckPowerUpIsExistOrNot;
		
		/// <summary>
		/// Last lane x chosen by the initial generators; it is kept so that the same value can then
		/// be removed from its position list.
		/// </summary>
		public float randomPos1;
						
		public float randomPos2;
		
		/// <summary>
		/// Time.time at round start; counter and reverseTime are measured from it, and Replay
		/// resets it.
		/// </summary>
		public static float Temptime;

		public static float counter;
	
		/// <summary>
		/// Seconds left, truncated toward zero: with L_counter 60 and 52.4 s elapsed it is (int)7.6
		/// = 7.
		/// </summary>
		public static int reverseTime;

		/// <summary>
		/// Lane x positions for the initial obstacle rows; each pos method adds four values and
		/// each generator removes all four, so both lists are empty between setData calls.
		/// </summary>
		public 	List<float> availablePositionsLeft 	= new List <float>();	
			
		public 	List<float> availablePositionsRight	= new List <float>();
		/// <summary>
		/// clone is the player prefab; virtPlayer is the follower prefab, whose instance
		/// virtPlayerTemp has its position copied from the player in Update.
		/// </summary>
		public 	GameObject clone;
		public 	GameObject blackHole;
			
		/// <summary>
		/// Score_reach counts players who reached x 9 without the playerDead tag; this class
		/// changes Score_dead only to reset it to 0 in Replay.
		/// </summary>
		public 	int Score_reach;
		public 	int Score_dead;
		public 	int Num_RabbitHole;
	
		public  Texture2D backgroundImageMainMenu;
		public Texture2D welcomeScreen;
		public Texture2D backgroundImageBlackMenu, background1ImageMainMenu;
		public Texture2D timerImage;
		public Texture2D AwesomeLabelOnLevelClear;
		public Texture2D UnlockLevelMessageLabel;
		public Texture2D backgroundImageOfPopUp;
	
		public GUIStyle button;
		public GUIStyle PauseButtonInGame , Pause_Label, SettingsButton,  
						TreasureBoxCollectionLabel;
		public GUIStyle  ResumeButton,ReplayButton,MainMenuUnderPauseButton, NextLevelButton; 
		public GUIStyle text;
		public GUIStyle TextForScore;
		public GUIStyle gamebutton_r ,gamebutton_l, 
						gamebutton_u, gamebutton_d,collectedTreasureBox;
	
		/// <summary>
		/// Set when the pause menu opens, on game over and by OnApplicationPause; while it is true
		/// in the in-game state, InGame sends the next GUI pass to the pause menu.
		/// </summary>
		public bool boolToogleButton;
		public bool once_Generate;

		public GUIStyle  Quit_BackGround ;
	
		public GUISkin MyGUISkin;
			
		/// <summary>
		/// Last move direction: 1 right, 2 left, 3 up, 4 down, and 0 after game over;
		/// GetAnimationOfPlayerOnLeftRightButton turns it into the matching idle pose.
		/// </summary>
		public int positionCheck;
		//Speed variables
		public float speed_player;
		/// <summary>
		/// Keeps the normal speed (2) so that speed_player can be restored after something lowers
		/// it to 1.
		/// </summary>
		public float temp_speed_player;
		public GameObject powerBox, powerBoxTemp; //for glider
		/// <summary>
		/// Elapsed-second marks at which a treasure box appears, drawn by
		/// setTimeRangeForTreasureBox.
		/// </summary>
		public float powerUp1, powerUp2, powerUp3, powerUp4, powerUp5;
		public GameObject TreasureBox , TreasureBoxTemp; //for treasure box
		//Bullets at fire screen
		public GameObject topBullets, downBullets;
		//Different types of states described above help us maintaining our game in different forms according to the condition interrupted at that time.
		public enum Gamestates
		{
			/// <summary>
			/// OnGUI handles every value except Ideal, for which it draws nothing.
			/// </summary>
			Ideal , IngameState , GameOverState , Replay, MenusOfPause , Settings_State , GameOverScreen, QUIT_STATE, survivalGameOverScreen
		};
		//Static Variable to access Gamestate
		public static Gamestates buttonclicked;
		/// <summary>
		/// Keeps the time-out branch of InGame from running again on later GUI passes; Replay
		/// clears it.
		/// </summary>
		bool onlyOnce;
		/// <summary>
		/// Set by OnApplicationPause so that the next InGame pass opens the pause menu.
		/// </summary>
		bool isInterrupt;
		/// <summary>
		/// One flag for each powerUp time, set when that time's box spawns so each box appears at
		/// most once per round.
		/// </summary>
		bool powerUpFlag1, powerUpFlag2, powerUpFlag3, powerUpFlag4, powerUpFlag5;
		
		public GameObject glidderTemp, glidder;
	
		public GameObject virtPlayer, virtPlayerTemp;
		
		/// <summary>
		/// When true, Update skips the out-of-bounds check that reads instances[0]; it is set
		/// wherever the player is destroyed without a respawn.
		/// </summary>
		public bool explicitlyDestroyPlayerFlag;
		/// <summary>
		/// Blocks movement from the moment a player reaches the far side until one second after the
		/// next spawn.
		/// </summary>
		public bool DontMovePlayerImmediateFlag;
		public bool FlagForTreasureBoxCollectionLabel;
		/// <summary>
		/// 1 or 2, from Random.Range(1, 3), whose int upper bound is exclusive; a glider or dune
		/// spawns only on 2.
		/// </summary>
		public int powerUpGenerateTime;
		int randomSnow, randomSnow1, randomDesrt, randomDesert1;
		/// <summary>
		/// counterTime is the number of seconds since tempTime (level 1) or tempTimeSnow (level 2)
		/// and times the three-second level-clear panel; tempTimeSnow is stamped only when the snow
		/// goal is met.
		/// </summary>
		float counterTime, tempTime, tempTimeSnow;
		int tempTimeForSurvival;
	
		public GameObject newTopSnowball, newDownSnowball, newTopWood, newDownWood, SanDune, SanDuneTemp;
		bool inGameSoundFlag;
		int iInGameSoundFlagTemp;
		/// <summary>
		/// 1 until the level-clear panel has been shown for that level, then saved as 0 in
		/// PlayerPrefs so the panel shows only once.
		/// </summary>
		int AweSomeLabelFlag;
		int AweSomeLabelFlagSnow;
//	***********************LEADERBOARD SETTINGS********************
		int highestOneMinuteScore;
		int highestTwoMinuteScore;
		int highestThreeMinuteScore;
		int highestSurvivalScore;
		
		void Awake ()
		{
			// reachPlayer is static and outlives the scene, so leftovers from an earlier scene are
			// dropped here.
			reachPlayer.Clear();
			
			// Missing keys are written with defaults first, so the award flags start at 1 (panel
			// not yet shown) and the best scores at 0.
			if (! PlayerPrefs.HasKey("awesomeFlag"))
				PlayerPrefs.SetInt("awesomeFlag", 1);
			AweSomeLabelFlag = PlayerPrefs.GetInt("awesomeFlag");
			if (! PlayerPrefs.HasKey("awesomeFlagSnow"))
				PlayerPrefs.SetInt("awesomeFlagSnow", 1);
			AweSomeLabelFlagSnow = PlayerPrefs.GetInt("awesomeFlagSnow");
			if (! PlayerPrefs.HasKey("highestOneMinuteScore"))
				PlayerPrefs.SetInt("highestOneMinuteScore", 0);
			highestOneMinuteScore = PlayerPrefs.GetInt("highestOneMinuteScore");
			if (! PlayerPrefs.HasKey("highestTwoMinuteScore"))
				PlayerPrefs.SetInt("highestTwoMinuteScore", 0);
			highestTwoMinuteScore = PlayerPrefs.GetInt("highestTwoMinuteScore");
			if (! PlayerPrefs.HasKey("highestThreeMinuteScore"))
				PlayerPrefs.SetInt("highestThreeMinuteScore", 0);
			highestThreeMinuteScore = PlayerPrefs.GetInt("highestThreeMinuteScore");
			if (! PlayerPrefs.HasKey("highestSurvivalScore"))
				PlayerPrefs.SetInt("highestSurvivalScore", 0);
			highestSurvivalScore = PlayerPrefs.GetInt("highestSurvivalScore");
			
			print("AweSomeLabelFlag at Awake : " + AweSomeLabelFlag);
			print("AweSomeLabelFlagSnow at Awake : " + AweSomeLabelFlagSnow);
		}
		
		/// <summary>
		/// Replay also calls this, so everything set here doubles as the reset for a new round.
		/// </summary>
		public void Start()
		{
			FlagForTreasureBoxCollectionLabel = true;
			
			// setData needs the GUIStyles assigned in the Inspector and the Resources assets, and
			// it also spawns the first player.
			setData(MenuScript.N_Level);
				
			time_Current 			= 			MenuScript.N_time;
				
			speed_player = temp_speed_player = 2f;
				
			Temptime = Time.time;
				
			counter = 0;
			
			buttonclicked = Gamestates.IngameState;
			
			CURRENT_TREASUREBOX_SCORE = MenuScript.TREASURE_BOX_SCORE_REF;
			// PlayerPrefs.GetInt returns 0 for a missing key, so with no saved setting the audio
			// listener starts paused; a value other than 0 or 1 leaves the listener as it was.
			iInGameSoundFlagTemp = PlayerPrefs.GetInt("soundFlag");
			if (iInGameSoundFlagTemp == 0)
				{
						AudioListener.pause = true;
						inGameSoundFlag = false;
				}
					
					else if (iInGameSoundFlagTemp == 1)
					{	
						AudioListener.pause = false;
						inGameSoundFlag = true;
					}
					
		}
		
		/// <summary>
		/// Loads every asset by Resources path, then for each level builds lane positions, spawns
		/// four obstacles on each side and, on levels 1 and 2, picks treasure-box times. A level
		/// other than 1, 2 or 3 gets assets and a player but no obstacles. The method ends by
		/// setting timeScale to 1, so a round started while paused runs.
		/// </summary>
		public void setData (int level) 
		{
			//Calling resource folder and finding prefabs for cars,player,rabbit hole, treasure box and power up.
			blackHole = 					Resources.Load("Prefabs/RabbitHole") 		as GameObject;
			
			glidder	=							Resources.Load("Prefabs/Glidder") 						as GameObject;
			
			SanDune	=							Resources.Load("Prefabs/SanDune") 						as GameObject;
			
			clone = 						Resources.Load("Prefabs/Player") 			as GameObject;
			
			virtPlayer = 					Resources.Load("Prefabs/F_Player")			as GameObject;
			
			powerBox =						Resources.Load("Prefabs/PowerUp")			as GameObject;
			
			TreasureBox =					Resources.Load("Prefabs/TreasureBox") 		as GameObject;
			
			BloodSplatter[0] =				Resources.Load("Prefabs/BloodSpatterOne") 		as GameObject;
			
			BloodSplatter[1] =				Resources.Load("Prefabs/BloodSpatterTwo") 		as GameObject;
			
			BloodSplatter[2] =				Resources.Load("Prefabs/BloodSpatterThree") 	as GameObject;
			
			BloodSplatter[3] =				Resources.Load("Prefabs/BloodSpatterFour") 		as GameObject;
			//Loading Textures for GUI styles
			gamebutton_r.normal.background	=	Resources.Load("Texture/Front_R") 		as Texture2D;
			
			gamebutton_l.normal.background	=	Resources.Load("Texture/Back_R") 		as Texture2D;	
			
			gamebutton_u.normal.background	=	Resources.Load("Texture/Jump") 			as Texture2D;	
			
			gamebutton_d.normal.background	=	Resources.Load("Texture/Slide") 		as Texture2D;	
			
			Sound_On_Button		 			=	Resources.Load("Texture/SOUND-ON-NORMAL-BTN") 		as Texture2D;
			
			Sound_Off_Button		 		=	Resources.Load("Texture/SOUND-OFF-NORMAL-BTN") 		as Texture2D;
			
			Settings_Label					= 	Resources.Load("Texture/Settings-LABEL") 			as Texture2D;	 
			
			Sound_Music_Label				= 	Resources.Load("Texture/SOUND-LABEL") 				as Texture2D;	
			
			ScoreBackGround					= 	Resources.Load("Texture/SCORE-BACKGROUND") 			as Texture2D;	
			
			GameOverBackGround				= 	Resources.Load("Texture/Game-Over-TEXTURE") 		as Texture2D;	
				
			BackButton.normal.background	=	Resources.Load("Texture/BACK-NORMAL-BTN") 			as Texture2D;	 
				
			BackButton.active.background	=	Resources.Load("Texture/BACK-ACTIVE-BTN") 			as Texture2D;	 
			
			backgroundImageMainMenu		 	=	Resources.Load("Texture/POPUP-BACKGROUND-TEXTURE") 	as Texture2D;
			
			backgroundImageBlackMenu	 	=	Resources.Load("Texture/black_bg") 			as Texture2D;
			
			backgroundImageOfPopUp			=	Resources.Load("Texture/POPUP-BACKGROUND-TEXTURE") 	as Texture2D;
			
			timerImage					 	=	Resources.Load("Texture/timer") 			as Texture2D;
			
			AwesomeLabelOnLevelClear		=	Resources.Load("Texture/AWESOME-LABEL") 	as Texture2D;
			
			UnlockLevelMessageLabel			=	Resources.Load("Texture/UNLOCK-LEVEL-LABEL") 	as Texture2D;
			
			// The next-level button reuses the main-menu-under-pause textures.
			NextLevelButton.normal.background	=	Resources.Load("Texture/MAIN-MENU-NORMAL-UNDER-PAUSE") as Texture2D;	 
				
			NextLevelButton.active.background	=	Resources.Load("Texture/MAIN-MENU-ACTIVE-UNDER-PAUSE") as Texture2D;	
			
			//Score GUI texts
			text.font						=	Resources.Load("Fonts/led_display-7") 		as Font;
			text.alignment					=	TextAnchor.MiddleCenter;
			text.fontSize					= 	40;
			text.fontStyle 					= 	FontStyle.Normal;
			
			TextForScore.font				=	Resources.Load("Fonts/ScoreFont") 			as Font;
			TextForScore.alignment			=	TextAnchor.MiddleCenter;
			TextForScore.fontSize			= 	17;
			TextForScore.normal.textColor	=	Color.yellow;
			
			PauseButtonInGame.normal.background	=	Resources.Load("Texture/PAUSED-NORMAL-BTN") 	as Texture2D;	 
				
			PauseButtonInGame.active.background	=	Resources.Load("Texture/PAUSED-ACTIVE-BTN") 	as Texture2D;	 
			
			button.normal.background		=	Resources.Load("Texture/Button") 			as Texture2D;
			button.alignment				=	TextAnchor.MiddleCenter;
			button.fontSize					=	30;
			button.fontStyle				=	FontStyle.Bold;
			button.normal.textColor			= 	Color.black;
			
			Pause_Label.normal.background	=	Resources.Load("Texture/PAUSED-LABEL") 		as Texture2D;	 
			
    		TreasureBoxCollectionLabel.normal.background	=	Resources.Load("Texture/TreasureBoxCollectionLabel") 		as Texture2D;	 
			
			collectedTreasureBox.normal.background	=	Resources.Load("Texture/TreasureBoxScore") 		as Texture2D;	 
			
			ResumeButton.normal.background	=	Resources.Load("Texture/Resume-Normal-BTN") 	as Texture2D;	 
				
			ResumeButton.active.background	= 	Resources.Load("Texture/Resume-Active-BTN") 	as Texture2D;	 
				
			ReplayButton.normal.background	= 	Resources.Load("Texture/Replay-Normal-BTN")		as Texture2D;	 
				
			ReplayButton.active.background	=	Resources.Load("Texture/Replay-Active-BTN") 	as Texture2D;	 
					
			SettingsButton.normal.background = 	Resources.Load("Texture/Settings-Normal-BTN") 	as Texture2D;	 
				
			SettingsButton.active.background =	Resources.Load("Texture/Settings-Active-BTN") 	as Texture2D;	 
				
			MainMenuUnderPauseButton.normal.background	=	Resources.Load("Texture/MAIN-MENU-NORMAL-UNDER-PAUSE") as Texture2D;	 
				
			MainMenuUnderPauseButton.active.background	=	Resources.Load("Texture/MAIN-MENU-ACTIVE-UNDER-PAUSE") as Texture2D;	
			
			Quit_BackGround.normal.background	=	Resources.Load("Texture/Game_Quit_Texture") 	as Texture2D;
			
			YesButtonForQuit.normal.background	=	Resources.Load("Texture/Yes-Normal-BTN") 	as Texture2D;
			
			NoButtonForQuit.normal.background	=	Resources.Load("Texture/No-Normal-BTN") 	as Texture2D;
				
			// MainClone runs before level_Current is assigned below, so its level 2 and 3 power-up
			// branch sees the value level_Current had before this call.
			MainClone ();
			
			if(level == 1)
			{
				// Only level 1 checks the menu's music flag; levels 2 and 3 start their background
				// audio unconditionally.
				if (MenuScript.flagForInGameMusic)
				{
				audio.clip = cityBgSound;
				audio.Play();	
				
				transform.GetChild(0).audio.clip = carPassingBy;
				transform.GetChild(0).audio.Play ();
				}
				level_Current = level;
					
				// Positions must be added before the generators that index into them; running
				// pos-left, pos-right, generate-left, generate-right keeps each list full when its
				// generator runs.
				LoadCars();
				
				generatePosForLeftCars();
					
				generatePosForRightCars();
					
				generateLeftCars();
					
				generateRightCars();
					
				generateBlackHoles();
					
				// Level 3 gets no treasure times, and TreasureAndPowerUpBoxDestoryOnTimeIntervals
				// ignores level 3 anyway.
				setTimeRangeForTreasureBox();
			}
			
			if(level == 2)
			{
				level_Current = level;
					
				audio.clip = snowBgSound;
					
				audio.Play();	
				
				LoadSnowStones();
					
				generatePosForTopSnowStones();
					
				generatePosForDownSnowStones();
					
				generateTopSnowStones();
					
				generateDownSnowStones();
					
				setTimeRangeForTreasureBox();
			}
			
			if(level == 3)
			{
				audio.clip = desertBgSound;
				audio.Play();	
				
				level_Current = level;
					
				LoadMountainWoods();
					
				generatePosForTopFallingWoods();
					
				generatePosForDownFallingWoods();
					
				generateTopWoods();
					
				generateDownWoods();
			}
			
			Time.timeScale =1f;
		}
		
		/// <summary>
		/// Spawns a player at the left edge (x -6.5) at a random z in -2.8..3.2, with a follower at
		/// the same point; callers clear instances first so that the new player lands at index 0.
		/// On levels 2 and 3 it removes any leftover glider or dune and spawns a new one when
		/// powerUpGenerateTime is 2. Movement stays blocked until DontMovePlayerImmediate runs one
		/// second later.
		/// </summary>
		public void MainClone()
		{
			powerUpGenerateTime = UnityEngine.Random.Range(1, 3);
			
			speed_player = temp_speed_player;
			//Player at fire screen
			instances.Add((GameObject)Instantiate(clone, new Vector3 (-6.5f,0.9f, UnityEngine.Random.Range(-2.8f, 3.2f)), Quaternion.identity));
			
			virtPlayerTemp = (GameObject)Instantiate(virtPlayer, new Vector3(instances[0].transform.position.x, instances[0].transform.position.y, instances[0].transform.position.z), Quaternion.Euler(0,0,0));
					
			PlayerAnimationScript.Button_Clicked  = 	PlayerAnimationScript.Game_States.Ideal_State_Right; //Animation started at right always
		
			
			if(level_Current == 2)
			{
				checkPlayerHasPowerUp = false;
				
				if(CheckPowerUpIsExistOrNot)
				{
					Destroy(glidderTemp.gameObject);

					CheckPowerUpIsExistOrNot = false;
				}
				
				if(powerUpGenerateTime == 2 && !CheckPowerUpIsExistOrNot)
				{
					generateGlidders();
				}
			}
		
			if(level_Current == 3)
			{
				checkPlayerHasPowerUp = false;
				
				if(CheckPowerUpIsExistOrNot)
				{
					Destroy(SanDuneTemp.gameObject);

					CheckPowerUpIsExistOrNot = false;
				}
				
				if(powerUpGenerateTime == 2 && !CheckPowerUpIsExistOrNot)
				{
					generateSanDune();
				}
			}
			// Invoke counts scaled time, so while timeScale is 0 the unlock waits.
			Invoke("DontMovePlayerImmediate", 1f);
		}
		
		void DontMovePlayerImmediate()
		{
			DontMovePlayerImmediateFlag = false;
		}
			
		/// <summary>
		/// Indices 0–3 are the prefabs sent from z 6.5 and indices 4–7 those sent from z -6.5; the
		/// generators and respawn methods rely on this split.
		/// </summary>
		public void LoadCars()
		{
			cars = new GameObject[8];
			
			cars[0] = 				 		(GameObject)Resources.Load("Prefabs/BusLeft");
			
			cars[1] = 				 		(GameObject)Resources.Load("Prefabs/CarLeft");

			cars[2] =						(GameObject)Resources.Load("Prefabs/TractorLeft");
							
			cars[3] =						(GameObject)Resources.Load("Prefabs/TruckLeft");
			
			cars[4] = 				 		(GameObject)Resources.Load("Prefabs/BusRight");
							
			cars[5] = 				 		(GameObject)Resources.Load("Prefabs/CarRight");

			cars[6] =						(GameObject)Resources.Load("Prefabs/TractorRight");
							
			cars[7] =						(GameObject)Resources.Load("Prefabs/TruckRight");	
		}
		
		/// <summary>
		/// Entries 2 and 3, like 6 and 7, hold the same prefab, so a random pick in 0..3 gets
		/// SlaigeTop half the time.
		/// </summary>
		public void LoadSnowStones()
		{
			snowObstacles = new GameObject[8];
			
			snowObstacles[0] = 				 		 	(GameObject)Resources.Load("Prefabs/SnowTop");
			
			snowObstacles[1] = 				 		 	(GameObject)Resources.Load("Prefabs/IceStones_Top");

			snowObstacles[2] =						 	(GameObject)Resources.Load("Prefabs/SlaigeTop");
								
			snowObstacles[3] =							(GameObject)Resources.Load("Prefabs/SlaigeTop");
				
			snowObstacles[4] = 				 		 	(GameObject)Resources.Load("Prefabs/SnowDown");
			
			snowObstacles[5] = 							(GameObject)Resources.Load("Prefabs/IceStones_Down");

			snowObstacles[6] =						 	(GameObject)Resources.Load("Prefabs/SlaigeDown");
								
			snowObstacles[7] =							(GameObject)Resources.Load("Prefabs/SlaigeDown");	
		}
			
		/// <summary>
		/// Entries 0 and 3, like 4 and 7, share a prefab, which gives it twice the chance of a
		/// random pick.
		/// </summary>
		public void LoadMountainWoods()
		{
			mauntainObstacles = new GameObject[8];
			
			mauntainObstacles[0] = 				 		 	(GameObject)Resources.Load("Prefabs/WoodAtMountainTop");
			
			mauntainObstacles[1] = 				 		 	(GameObject)Resources.Load("Prefabs/CutWoodTop");

			mauntainObstacles[2] =						 	(GameObject)Resources.Load("Prefabs/WoodRoundTop");
								
			mauntainObstacles[3] =							(GameObject)Resources.Load("Prefabs/WoodAtMountainTop");
				
			mauntainObstacles[4] = 				 		 	(GameObject)Resources.Load("Prefabs/WoodAtMountainDown");
			
			mauntainObstacles[5] = 							(GameObject)Resources.Load("Prefabs/CutWoodDown");

			mauntainObstacles[6] =						 	(GameObject)Resources.Load("Prefabs/WoodRoundDown");
								
			mauntainObstacles[7] =							(GameObject)Resources.Load("Prefabs/WoodAtMountainDown");	
		}
		
		/// <summary>
		/// Lane x values for level 1; the list must be empty before this runs, or a generator could
		/// pick from more than four entries.
		/// </summary>
		public void generatePosForLeftCars()
		{
			availablePositionsLeft.Add(-5.35f);
			availablePositionsLeft.Add(-3.85f);
			availablePositionsLeft.Add(-2.3f);
			availablePositionsLeft.Add(-0.65f);
		}
		
		public void generatePosForRightCars()
		{
			availablePositionsRight.Add(3.17f);
			availablePositionsRight.Add(4.7f);
			availablePositionsRight.Add(6.15f);
			availablePositionsRight.Add(7.65f);
		}
		
		public void generatePosForTopSnowStones()
		{
			availablePositionsLeft.Add(-5.35f);
			availablePositionsLeft.Add(-3.85f);
			availablePositionsLeft.Add(-2.38f);
			availablePositionsLeft.Add(-0.77f);
		}
		
		public void generatePosForDownSnowStones()
		{
			availablePositionsRight.Add(3.3f);
			availablePositionsRight.Add(4.74f);
			availablePositionsRight.Add(6);
			availablePositionsRight.Add(7.36f);
		}
		
		public void generatePosForTopFallingWoods()
		{
			availablePositionsLeft.Add(-5.15f);
			availablePositionsLeft.Add(-3.65f);
			availablePositionsLeft.Add(-2.25f);
			availablePositionsLeft.Add(-0.8f);
		}
		
		public void generatePosForDownFallingWoods()
		{
			availablePositionsRight.Add(3f);
			availablePositionsRight.Add(4.5f);
			availablePositionsRight.Add(6f);
			availablePositionsRight.Add(7.5f);
		}
			
		/// <summary>
		/// Picks lanes without replacement: the first pick is from 4 entries, then 3, 2 and 1, so
		/// each lane gets exactly one of cars[0..3] in shuffled order. Removing by value works
		/// because the four x values are distinct.
		/// </summary>
		public void generateLeftCars()
		{
		
			for (int i =0; i <4; i++)
			{
				randomPos1 = availablePositionsLeft[UnityEngine.Random.Range(0 , availablePositionsLeft.Count)];
				
				instances_lc.Add(((GameObject)Instantiate(cars[i], new Vector3(randomPos1, 1f,6.5f), Quaternion.Euler(0,0,0))));
					
				availablePositionsLeft.Remove(randomPos1);
			}
		}
		
		public void generateRightCars()
		{
		
			// Indices 4–7 are the prefabs for the z -6.5 side.
			for (int v =4; v <8; v++)
			{
				randomPos2 = availablePositionsRight[UnityEngine.Random.Range(0 , availablePositionsRight.Count)];
				
				instances_rc.Add(((GameObject)Instantiate(cars[v], new Vector3(randomPos2, 1f,-6.5f), Quaternion.Euler(0,0,0))));
					
				availablePositionsRight.Remove(randomPos2);
			}
		}
		
		public void generateTopSnowStones()
		{
		
			for (int i =0; i <4; i++)
			{
				randomPos1 = availablePositionsLeft[UnityEngine.Random.Range(0 , availablePositionsLeft.Count)];
				
				instances_lc.Add(((GameObject)Instantiate(snowObstacles[i], new Vector3(randomPos1, 1f,6.5f), Quaternion.Euler(0,0,0))));
					
				availablePositionsLeft.Remove(randomPos1);
			}
		}
		
		public void generateDownSnowStones()
		{
			for (int v =4; v <8; v++)
			{
				randomPos2 = availablePositionsRight[UnityEngine.Random.Range(0 , availablePositionsRight.Count)];
				
				instances_rc.Add(((GameObject)Instantiate(snowObstacles[v], new Vector3(randomPos2, 1f,-6.5f), Quaternion.Euler(0,0,0))));
					
				availablePositionsRight.Remove(randomPos2);
			}
		}
		
		public void generateTopWoods()
		{
		
			for (int i =0; i <4; i++)
			{
				randomPos1 = availablePositionsLeft[UnityEngine.Random.Range(0 , availablePositionsLeft.Count)];
				
				// Woods are rotated 90 degrees about z, unlike the cars and snow obstacles.
				instances_lc.Add(((GameObject)Instantiate(mauntainObstacles[i], new Vector3(randomPos1, 1f,6.5f), Quaternion.Euler(0,0,90f))));
					
				availablePositionsLeft.Remove(randomPos1);
			}
		}
		
		public void generateDownWoods()
		{
			for (int v =4; v <8; v++)
			{
				randomPos2 = availablePositionsRight[UnityEngine.Random.Range(0 , availablePositionsRight.Count)];
				
				instances_rc.Add(((GameObject)Instantiate(mauntainObstacles[v], new Vector3(randomPos2, 1f,-6.5f), Quaternion.Euler(0,0,90f))));
					
				availablePositionsRight.Remove(randomPos2);
			}
		}
		
		/// <summary>
		/// Spawns a random left prefab (Random.Range(0, 4) gives 0–3) at the lane x of one that was
		/// destroyed; the new object is not tracked in instances_lc.
		/// </summary>
		public void generateLeftCarsAfterPreviousCarDestroyed(float previousCarPos)
		{
			Instantiate( cars[UnityEngine.Random.Range( 0, 4)], new Vector3( previousCarPos , 1f, 6.5f), Quaternion.Euler(0,0,0));
		}
			
		public void generateRightCarsAfterPreviousCarDestroyed(float previousCarPos)
		{
			Instantiate( cars[UnityEngine.Random.Range( 4, 8)], new Vector3( previousCarPos , 1f, -6.5f), Quaternion.Euler(0,0,0));
		}
		
		public void generateTopSnowStonesAfterPreviousSnowStonesDestroyed(float previousTopSnowPos)
		{
			// The same index picks both the prefab and its sound, so snowObstacleAudio needs an
			// entry for each index from 0 to 7.
			randomSnow = UnityEngine.Random.Range( 0, 4);
			Instantiate( snowObstacles[randomSnow], new Vector3( previousTopSnowPos , 1f, 6.5f), Quaternion.Euler(0,0,0));
			
			transform.GetChild(0).audio.clip = snowObstacleAudio[randomSnow];
			
			transform.GetChild(0).audio.Play ();
		}
		
		public void generateDownSnowStonesAfterPreviousSnowStonesDestroyed(float previousDownSnowPos)
		{
			randomSnow1 = UnityEngine.Random.Range( 4, 8);
			Instantiate( snowObstacles[randomSnow1], new Vector3( previousDownSnowPos , 1f, -6.5f), Quaternion.Euler(0,0,0));
			
			transform.GetChild(0).audio.clip = snowObstacleAudio[randomSnow1];
			
			transform.GetChild(0).audio.Play ();
		}
		
		public void generateTopWoodsAfterPreviousTopWoodDestroyed(float previousWoodPos)
		{
			randomDesrt = UnityEngine.Random.Range( 0, 4);
			Instantiate( mauntainObstacles[randomDesrt], new Vector3( previousWoodPos , 1f, 6.5f), Quaternion.Euler(0,0,90));
			
			// The sound starts only when child 0 is idle, so a wood respawn does not cut off a
			// clip already playing.
			if (!transform.GetChild(0).audio.isPlaying)
			{
				transform.GetChild(0).audio.clip = desertObstacleAudio[0];
				
				transform.GetChild(0).audio.Play ();
			}
		}
		
		public void generateDownWoodsAfterPreviousDownWoodDestroyed(float previousWoodPos)
		{
			randomDesert1 = UnityEngine.Random.Range( 4, 8);
			Instantiate( mauntainObstacles[randomDesert1], new Vector3( previousWoodPos , 1f, -6.5f), Quaternion.Euler(0,0,90));
			
			if (!transform.GetChild(0).audio.isPlaying)
			{
				transform.GetChild(0).audio.clip = desertObstacleAudio[0];
				
				transform.GetChild(0).audio.Play ();
			}
			
		}
			
		/// <summary>
		/// Places three holes in separate regions: x -5.4..-3.4 with z -2.8..0.5, x -2.5..-0.6 with
		/// z 0.7..3.2, and x 3..7.5 across the full z range. The fixed names let GameOver, GameQuit
		/// and the pause-menu replay find them with GameObject.Find.
		/// </summary>
		public void generateBlackHoles()
		{
			if(level_Current == 1)
			{
				blackHoleTemp[0] = (GameObject)Instantiate(blackHole, new Vector3 (UnityEngine.Random.Range(-5.4f, -3.4f),0.9f, UnityEngine.Random.Range(-2.8f, 0.5f)), Quaternion.Euler(0,0,0));	
												
				blackHoleTemp[1] = (GameObject)Instantiate(blackHole, new Vector3 (UnityEngine.Random.Range(-2.5f, -0.6f),0.9f, UnityEngine.Random.Range(0.7f, 3.2f)), Quaternion.Euler(0,0,0));	
																
				blackHoleTemp[2] = (GameObject)Instantiate(blackHole, new Vector3 (UnityEngine.Random.Range(3f, 7.5f),0.9f, UnityEngine.Random.Range(-2.8f, 3.2f)), Quaternion.Euler(0,0,0));	
								
				blackHoleTemp[0].gameObject.name = "RabbitHoleOne";
				
				blackHoleTemp[1].gameObject.name = "RabbitHoleTwo";
				
				blackHoleTemp[2].gameObject.name = "RabbitHoleThree";
			}
		}
		
		/// <summary>
		/// Only level 1 has holes; on other levels this call does nothing.
		/// </summary>
		public void DestoyBlackHoles()
		{
			if(level_Current == 1)
			{	
				for(int i = 0; i <3; i++)
				{
					Destroy(blackHoleTemp[i]);
				}
			}
		}
		
		/// <summary>
		/// Spawns with the SpritePlay on its first child disabled; CheckPowerUpIsExistOrNot marks
		/// the glider for removal on respawn or replay.
		/// </summary>
		public void generateGlidders()
		{
			glidderTemp = (GameObject)Instantiate(glidder, new Vector3 (UnityEngine.Random.Range(-4f, 7f),0.9f, UnityEngine.Random.Range(-2.8f, 3.2f)), Quaternion.Euler(0,0,0));
			
			gliderAnimationOff = glidderTemp.transform.GetChild(0);
			
			gliderAnimationOff.gameObject.GetComponent<SpritePlay>().enabled = false;
			
			CheckPowerUpIsExistOrNot = true;
		}
		
		public void generateSanDune()
		{
			// Uses the same placement range as the glider, turned 180 degrees about y.
			SanDuneTemp = (GameObject) Instantiate(SanDune, new Vector3(UnityEngine.Random.Range(-4f, 7f), 0.9f, UnityEngine.Random.Range(-2.8f, 3.2f)), Quaternion.Euler(0, 180 , 0));
			
			CheckPowerUpIsExistOrNot = true;
		}
		
		void Update()
		{
			// Runs only while there is exactly one player; after the list is cleared on game over
			// this is skipped, because the follower has been destroyed too.
			if(instances.Count == 1)
			{
				virtPlayerTemp.transform.position = instances[0].transform.position;
			
			}
			
			// Each frame that the speed stays at 1 schedules another restore 0.6 s later, and the
			// first one to run sets the speed back to temp_speed_player.
			if (speed_player == 1)
			{
				Invoke("GetEarlierSpeedOfPlayer" , 0.6f);
			}
			
			if(!explicitlyDestroyPlayerFlag)
			{
				// The play area is x -7..9.2 and z -6.5..5.5; a player outside it is destroyed and
				// a fresh one is spawned at the left edge.
				if( instances[0].transform.position.x <-7 || instances[0].transform.position.x > 9.2f)
				{
					DestroyPlayerExplicitlyOnBeyondRange() ;
				}
				
				if( instances[0].transform.position.z < -6.5  || instances[0].transform.position.z > 5.5f)
				{
					DestroyPlayerExplicitlyOnBeyondRange();
				}
			}
			
			// The parked players are removed together, and the == test waits for exactly five.
			if( reachPlayer.Count == 5)
			{
				for( int c = 0; c < reachPlayer.Count; c++)
				{
					Destroy(reachPlayer[c].gameObject);
					
				}
				
				reachPlayer.Clear();
			}
			
			// Mirrors the live score once per frame, so the GUI checks read the value as of the
			// last Update.
			ACTUAL_TRASURE_BOX_SCORE = CURRENT_TREASUREBOX_SCORE;
			
		}
		
		void GetEarlierSpeedOfPlayer ()
		{
			speed_player = temp_speed_player;
		}
		
		/// <summary>
		/// With the usual single player in instances this destroys it once; the follower is
		/// destroyed too, and MainClone adds the replacement as the new instances[0].
		/// </summary>
		public void DestroyPlayerExplicitlyOnBeyondRange()
		{
				for( int i =0; i < instances.Count; i++)
				{
					Destroy(instances[0].gameObject);
					
				}
				
				instances.Clear();
				
				Destroy(virtPlayerTemp.gameObject);
			
				MainClone();
		}

		void OnGUI()
		{
			// Scaling is set first so that every fixed Rect in the screen methods is in
			// MenuScript's reference coordinates.
			MenuScript.setGUIScale();
			switch(buttonclicked)
			{
			 case Gamestates.IngameState:
					InGame();
					break;
						
			 case Gamestates.GameOverState:
					GameOver();
					break;

			 case Gamestates.Replay:	
					Replay();	
					break;	

			 case Gamestates.MenusOfPause:	
					MenusOfPause();	
					break;	
				
			 case Gamestates.Settings_State:	
					SettingsAtInGame();	
					break;	
				case Gamestates.GameOverScreen:	
					GameOverScreen();	
					break;	
				
				case Gamestates.QUIT_STATE:	
					GameQuit();	
					break;	
				
				case Gamestates.survivalGameOverScreen:	
					SurvivalGameOverScreen();	
					break;
					
			}	
		}	
		//Function for ingame, contains controller to control player, timer, score displaying.
		void InGame()
		{
			
			// Touch zones are written for an 854×480 screen and scaled with integer arithmetic; on
			// a 1708×960 screen the left zone is x 20..200, y 0..190. Touch y counts up from the
			// bottom, so the zones lie under the GUI buttons drawn below. Only touches in the
			// Moved phase move the player.
			Input.multiTouchEnabled = true;
			
			if (Input.touchCount > 0 )
			{
				if (Input.GetTouch(0).position.x < 100 * Screen.width / 854 && Input.GetTouch(0).position.x > 10 * Screen.width / 854 && Input.GetTouch(0).position.y < 95 * Screen.height / 480 && Input.GetTouch(0).position.y > 0 * Screen.height / 480)
					if (Input.GetTouch(0).phase == TouchPhase.Moved)
						TaskOfLeftButton();
				
				// Whenever the first touch is not moving in the right zone, the idle pose from
				// positionCheck is applied, including on frames when the left zone has just moved
				// the player.
				if (Input.GetTouch(0).position.x < 220 * Screen.width / 854 && Input.GetTouch(0).position.x > 140 * Screen.width / 854 && Input.GetTouch(0).position.y < 95 * Screen.height / 480 && Input.GetTouch(0).position.y > 0 * Screen.height / 480 && Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					TaskOfRightButton();
				}
				else
					GetAnimationOfPlayerOnLeftRightButton();
			
				if (Input.GetTouch(0).position.x < 850 * Screen.width / 854 && Input.GetTouch(0).position.x > 770 * Screen.width / 854 && Input.GetTouch(0).position.y < 210 * Screen.height / 480 && Input.GetTouch(0).position.y > 130 * Screen.height / 480)
					if (Input.GetTouch(0).phase == TouchPhase.Moved)
						TaskOfUpButton();
					
				if (Input.GetTouch(0).position.x < 850 * Screen.width / 854 && Input.GetTouch(0).position.x > 770 * Screen.width / 854 && Input.GetTouch(0).position.y < 85 * Screen.height / 480 && Input.GetTouch(0).position.y > 0 * Screen.height / 480)
					if (Input.GetTouch(0).phase == TouchPhase.Moved)
						TaskOfDownButton();
				
				
				// A second finger uses the same zones but moves the player at a quarter of the
				// speed.
				if (Input.touchCount > 1 )
				{
					if (Input.GetTouch(1).position.x < 100 * Screen.width / 854 && Input.GetTouch(1).position.x > 10 * Screen.width / 854 && Input.GetTouch(1).position.y < 95 * Screen.height / 480 && Input.GetTouch(1).position.y > 0 * Screen.height / 480)
						if (Input.GetTouch(1).phase == TouchPhase.Moved)
							TaskOfLeftButtonForTwoTouchPhase();
					
					if (Input.GetTouch(1).position.x < 220 * Screen.width / 854 && Input.GetTouch(1).position.x > 140 * Screen.width / 854 && Input.GetTouch(1).position.y < 95 * Screen.height / 480 && Input.GetTouch(1).position.y > 0 * Screen.height / 480 && Input.GetTouch(1).phase == TouchPhase.Moved)
				{
					TaskOfRightButtonForTwoTouchPhase();
				}
				else
					GetAnimationOfPlayerOnLeftRightButton();
				
					if (Input.GetTouch(1).position.x < 850 * Screen.width / 854 && Input.GetTouch(1).position.x > 770 * Screen.width / 854 && Input.GetTouch(1).position.y < 210 * Screen.height / 480 && Input.GetTouch(1).position.y > 130 * Screen.height / 480)
						if (Input.GetTouch(1).phase == TouchPhase.Moved)
							TaskOfUpButtonForTwoTouchPhase();
						
					if (Input.GetTouch(1).position.x < 850 * Screen.width / 854 && Input.GetTouch(1).position.x > 770 * Screen.width / 854 && Input.GetTouch(1).position.y < 85 * Screen.height / 480 && Input.GetTouch(1).position.y > 0 * Screen.height / 480)
						if (Input.GetTouch(1).phase == TouchPhase.Moved)
							TaskOfDownButtonForTwoTouchPhase();
				}				
			}
				
				// Of these buttons only the left one has an effect, setting the Left animation;
				// the others draw the controls, and movement comes from the touch checks above.
				if (GUI.RepeatButton(new Rect(130, MenuScript.SCREEN_HEIGHT - 100, 100, 100),string.Empty, gamebutton_r))
				{					
				}	
				
				if (GUI.RepeatButton(new Rect(10, MenuScript.SCREEN_HEIGHT - 100, 100, 100),string.Empty, gamebutton_l) && !DontMovePlayerImmediateFlag && !checkPlayerHasPowerUp)
				{
					PlayerAnimationScript.Button_Clicked =	PlayerAnimationScript.Game_States.Left;	//Animation initial state for player
				}	
				
				if (GUI.RepeatButton(new Rect(MenuScript.SCREEN_WIDTH - 100, MenuScript.SCREEN_HEIGHT - 220, 100, 100),string.Empty, gamebutton_u))
				{					
					
				}	
				
				if (GUI.RepeatButton(new Rect(MenuScript.SCREEN_WIDTH - 100, MenuScript.SCREEN_HEIGHT - 100, 100, 100),string.Empty, gamebutton_d))
				{					
				}	
			
		
			// The timed mode; when L_counter is 100000000 this block is skipped and the count-up
			// block at the end of InGame runs instead.
			if( L_counter != 100000000)
			{
				counter = Time.time - Temptime;
				
				TreasureAndPowerUpBoxDestoryOnTimeIntervals();
				
				// Runs once, when elapsed time first passes L_counter. The checks below can only
				// choose GameOverState; they differ in the timestamps they record, which time the
				// level-clear panel in GameOver.
				if(counter > L_counter && !onlyOnce)
				{
					Destroy(instances[0].gameObject);
				
					instances.Clear();
				
					Destroy(virtPlayerTemp.gameObject);
				
					if (AweSomeLabelFlag == 1 && ACTUAL_TRASURE_BOX_SCORE >= 10000)
					{
						buttonclicked = Gamestates.GameOverState;
						tempTime = Time.time;
					}	
					if (AweSomeLabelFlag == 0)
					{	
						buttonclicked = Gamestates.GameOverState;
					}
					if (AweSomeLabelFlagSnow == 1 && ACTUAL_TRASURE_BOX_SCORE >= 20000 )
					{
						print("Go to gameover");
						buttonclicked = Gamestates.GameOverState;
						tempTimeSnow = Time.time;
					}	
					if (AweSomeLabelFlagSnow == 0)
					{	
						buttonclicked = Gamestates.GameOverState;
					}	
				
				
					if(level_Current == 1 && ACTUAL_TRASURE_BOX_SCORE <10000 || (level_Current == 2 && ACTUAL_TRASURE_BOX_SCORE < 20000 || level_Current == 3 ))
					{
						buttonclicked = Gamestates.GameOverState;
					}
				
					// Overwrites any tempTime set above, so the level 1 panel timing in GameOver
					// starts from this point.
					tempTime = Time.time;
					
					// Logs a game-over event through the analytics plugin.
					FlurryAndroid.logEvent("gameOVER");
						
					onlyOnce = true;
					
					// Disables the remaining controls of this GUI pass, such as the pause button.
					GUI.enabled=false;
				
				}

			reverseTime = (int)(L_counter - (Time.time - Temptime));
			
					// Example: with L_counter 60 and 51.5 s elapsed, reverseTime is 8, so the
					// warning clip starts once and warningSound becomes 1.
					if (reverseTime < 10)
					{
						if (warningSound == 0)
						{
							transform.GetChild(2).audio.clip = timerSound;

							transform.GetChild(2).audio.Play ();
							
							warningSound = 1;
						}
						
					}
					else
					{
						if (warningSound == 1)
						{
							transform.GetChild(2).audio.clip =null;
							
							warningSound = 0;
						}	
					}
			
				/******************************* UI Script********************************/
				GUI.Label( new Rect(395, 40, 0, 0), " "+reverseTime, text);
				
				GUI.DrawTexture(new Rect(320, 0,215,70), timerImage);
				
			}
				// While boolToogleButton is set by the pause button, game over or
				// OnApplicationPause, the else branch keeps time stopped and sends the GUI to the
				// pause menu.
				if(!boolToogleButton)
				{
					
					if(GUI.Button(new Rect(10,10, 64,52), " " , PauseButtonInGame)) 
					{
						boolToogleButton = true; //To toogle button in between true and false
						
						// This background is drawn only in the pass that handles the click.
						GUI.DrawTexture(new Rect(0,0, MenuScript.SCREEN_WIDTH, MenuScript.SCREEN_HEIGHT),backgroundImageMainMenu);
					
						buttonclicked = Gamestates.MenusOfPause;
						
						Time.timeScale = 0;
						
						soundOff();
						
						isInterrupt = false;
					}
				}
				
				else if(boolToogleButton || isInterrupt)
				{
					Time.timeScale = 0;
					
					isInterrupt = false;
					
					soundOff();
					
					buttonclicked = Gamestates.MenusOfPause;
				}
				
				GUI.DrawTexture(new Rect(690,33 ,141 , 37),ScoreBackGround);	
				GUI.DrawTexture(new Rect(690,66 ,141 , 37),ScoreBackGround);	
				
				GUI.Label(new Rect(712,0,100,100), "Survived: "+Score_reach, TextForScore);
				GUI.Label(new Rect(720,33,100,100), "Killed:  "+Score_dead, TextForScore);	
				
				// Shows whole thousands collected: 7000 shows as 7. Level 2 subtracts 10000 first,
				// so 13000 shows as 3.
				if (CURRENT_TREASUREBOX_SCORE < 10000f && level_Current == 1 && L_counter != 100000000)
				{
					GUI.DrawTexture(new Rect(690,0 ,141 , 37),ScoreBackGround);	
					GUI.Label(new Rect(740,8, 22,22), " ", collectedTreasureBox);
					
					GUI.Label(new Rect(785,20 ,0, 0), " : "+CURRENT_TREASUREBOX_SCORE/1000, TextForScore);
				}
				if (CURRENT_TREASUREBOX_SCORE < 20000f && level_Current == 2 && L_counter != 100000000)
				{
					GUI.DrawTexture(new Rect(690,0 ,141 , 37),ScoreBackGround);	
					GUI.Label(new Rect(740,8, 22,22), " ", collectedTreasureBox);
					
					GUI.Label(new Rect(785,20 ,0, 0), " : "+(CURRENT_TREASUREBOX_SCORE - 10000)/1000, TextForScore);
				}
				// Escape, or the left arrow in the editor, opens the pause menu without calling
				// soundOff.
				if (Input.GetKeyDown(KeyCode.Escape) || (Application.isEditor && Input.GetKeyDown(KeyCode.LeftArrow)))
				{
					if(buttonclicked == Gamestates.IngameState)
					{
						boolToogleButton = true; //To toogle button in between true and false
						
						GUI.DrawTexture(new Rect(0,0, MenuScript.SCREEN_WIDTH, MenuScript.SCREEN_HEIGHT),backgroundImageMainMenu);
					
						buttonclicked = Gamestates.MenusOfPause;
						
						Time.timeScale = 0;
					}
				}
				
				// Count-up mode shows whole elapsed seconds, so 75.8 s shows as 75.
				if( L_counter == 100000000)
				{
					counter = Time.time - Temptime;
					
					tempTimeForSurvival = (int) counter;
							GUI.Label( new Rect(395, 40, 0, 0), " "+tempTimeForSurvival, text);
					
					GUI.DrawTexture(new Rect(320, 0,215,70), timerImage);
			
				}
				

				
		}
		
		/// <summary>
		/// Called on each timed-mode GUI pass, with counter holding elapsed seconds. Each of the
		/// five times spawns one box once it has passed, provided the goal for the menu's level
		/// (10000 on level 1, 20000 on level 2) is not yet reached; the box is destroyed after 10
		/// s. A time whose score check fails is checked again on later passes.
		/// </summary>
		void TreasureAndPowerUpBoxDestoryOnTimeIntervals()
		{
			if(level_Current == 1 || level_Current == 2)
			{
				if( powerUp1 < counter && !powerUpFlag1)
				{
					if ((CURRENT_TREASUREBOX_SCORE < 10000f && MenuScript.N_Level == 1) || (CURRENT_TREASUREBOX_SCORE < 20000f && MenuScript.N_Level == 2))
					{
						generateTreasureBox();
					
						powerUpFlag1 = true;
						
						// TreasureBoxTemp holds only the newest box, so the timed Destroy is
						// scheduled right after the spawn, while the field still points at that
						// box.
						Destroy(TreasureBoxTemp.gameObject , 10f);
					}
				}				
				
				if( powerUp2 < counter && !powerUpFlag2)
				{
					if ((CURRENT_TREASUREBOX_SCORE < 10000f && MenuScript.N_Level == 1) || (CURRENT_TREASUREBOX_SCORE < 20000f && MenuScript.N_Level == 2))
					{
					generateTreasureBox();
					
					powerUpFlag2 = true;
					
					Destroy(TreasureBoxTemp.gameObject , 10f);
					}
				}
				
				if( powerUp3 < counter && !powerUpFlag3)
				{
					if ((CURRENT_TREASUREBOX_SCORE < 10000f && MenuScript.N_Level == 1) || (CURRENT_TREASUREBOX_SCORE < 20000f && MenuScript.N_Level == 2))
					{
					generateTreasureBox();
					
					powerUpFlag3 = true;
					
					
					Destroy(TreasureBoxTemp.gameObject , 10f);
					}
				}
				
				if( powerUp4 < counter && !powerUpFlag4)
				{
					if ((CURRENT_TREASUREBOX_SCORE < 10000f && MenuScript.N_Level == 1) || (CURRENT_TREASUREBOX_SCORE < 20000f && MenuScript.N_Level == 2))
					{
					generateTreasureBox();
					
					powerUpFlag4 = true;
					
					
					Destroy(TreasureBoxTemp.gameObject , 10f);
					}
				}
				
				if( powerUp5 < counter && !powerUpFlag5)
				{
					if ((CURRENT_TREASUREBOX_SCORE < 10000f && MenuScript.N_Level == 1) || (CURRENT_TREASUREBOX_SCORE < 20000f && MenuScript.N_Level == 2))
					{
					generateTreasureBox();
					
					powerUpFlag5 = true;
					
					Destroy(TreasureBoxTemp.gameObject , 10f);
					}
				}
			}
		}
		
			/// <summary>
			/// Maps positionCheck to the idle pose for the last direction; 0 leaves the animation
			/// state unchanged.
			/// </summary>
			void GetAnimationOfPlayerOnLeftRightButton()
		{
			if(positionCheck == 1)
					    {
					    	PlayerAnimationScript.Button_Clicked = PlayerAnimationScript.Game_States.Ideal_State_Right;
					    }
					    
					    if(positionCheck == 2)
					    {
					    	PlayerAnimationScript.Button_Clicked = PlayerAnimationScript.Game_States.Ideal_State_Left;
					    }
					    
					    if(positionCheck == 3)
					    {
					    	PlayerAnimationScript.Button_Clicked = PlayerAnimationScript.Game_States.Ideal_State_Up;
					    }
					    
					    if(positionCheck == 4)
					    {
					    		PlayerAnimationScript.Button_Clicked = PlayerAnimationScript.Game_States.Ideal_State_Down;
					    }
		}
		
			/// <summary>
			/// Moves right by speed × deltaTime per call, for example 2 × 0.016 = 0.032 units at 60
			/// fps; at x 9 or more the player counts as arrived.
			/// </summary>
			void TaskOfRightButton()
		{
			if(!DontMovePlayerImmediateFlag && !checkPlayerHasPowerUp)
						{
							// The walking clip starts only when child 3 is idle and mouse button 0
							// is down, so repeated calls do not restart it.
							transform.GetChild(3).audio.clip = walkingSound;
						
							if(!transform.GetChild(3).audio.isPlaying && Input.GetMouseButton(0))
							{
								transform.GetChild(3).audio.Play ();
							}
					
									PlayerAnimationScript.Button_Clicked = PlayerAnimationScript.Game_States.Right;
									positionCheck = 1;
									
							if(instances[0].transform.position.x <9)
							{
								
								instances[0].transform.Translate(Time.deltaTime * speed_player, 0, 0);
							
								virtPlayerTemp.transform.Translate(Time.deltaTime * speed_player, 0, 0);	
									
							}	
							else
							{
								// A player tagged playerDead still goes through the arrival steps
								// but adds no point.
								if(instances[0].gameObject.tag != "playerDead")
								{
									Score_reach++;
								}
								// Movement is locked before the arrived player is parked, and
								// Clone must come last because it clears instances, which the
								// lines above still read as instances[0].
								DontMovePlayerImmediateFlag =true;
								
								transform.GetChild(1).audio.clip = playerReachSound;
						
								transform.GetChild(1).audio.Play();
								
								if(level_Current == 3)
								{
									// On level 3 the arrived player's mesh renderer is switched
									// back on.
									instances[0].gameObject.GetComponent<MeshRenderer>().enabled = true;
								}
								
								PlayerMoveToBlackHole.loopOnce = false;
					
								instances[0].GetComponent<PlayerAnimationScript>().enabled = false;
								
								// SharedInstance is normally this object, so this destroys the
								// current follower; MainClone then spawns the next one.
								Destroy(SharedInstance.virtPlayerTemp.gameObject);
								
								DestoyBlackHoles();
								
								generateBlackHoles();
								
								// The parked player becomes a trigger collider and stays in place
								// until five have collected in reachPlayer.
								instances[0].GetComponent<BoxCollider>().isTrigger = true;
								
								reachPlayer.Add(instances[0].gameObject);
								
								Clone();
							}
						}
		}
		
		/// <summary>
		/// Same steps as TaskOfRightButton at a quarter of the speed, without the reach sound.
		/// </summary>
		void TaskOfRightButtonForTwoTouchPhase()
		{
			if(!DontMovePlayerImmediateFlag && !checkPlayerHasPowerUp)
						{
							transform.GetChild(3).audio.clip = walkingSound;
						
							if(!transform.GetChild(3).audio.isPlaying && Input.GetMouseButton(0))
							{
								transform.GetChild(3).audio.Play ();
							}
					
									PlayerAnimationScript.Button_Clicked = PlayerAnimationScript.Game_States.Right;
									positionCheck = 1;
									
							if(instances[0].transform.position.x <9)
							{
								instances[0].transform.Translate(Time.deltaTime * speed_player/4, 0, 0);
							
								virtPlayerTemp.transform.Translate(Time.deltaTime * speed_player/4, 0, 0);	
									
							}	
							else
							{
								if(instances[0].gameObject.tag != "playerDead")
								{
									Score_reach++;
								}
								
								DontMovePlayerImmediateFlag =true;
								if(level_Current == 3)
								{
									instances[0].gameObject.GetComponent<MeshRenderer>().enabled = true;
								}
								
								PlayerMoveToBlackHole.loopOnce = false;
					
								instances[0].GetComponent<PlayerAnimationScript>().enabled = false;
								
								Destroy(SharedInstance.virtPlayerTemp.gameObject);
								
								DestoyBlackHoles();
								
								generateBlackHoles();
								
								instances[0].GetComponent<BoxCollider>().isTrigger = true;
								
								reachPlayer.Add(instances[0].gameObject);
								
								Clone();
							}
						}
		}
		
		
		/// <summary>
		/// There is no arrival on the left side; the player stops moving at x -6.5.
		/// </summary>
		void TaskOfLeftButton()
		{
			if(!DontMovePlayerImmediateFlag && !checkPlayerHasPowerUp)
						{
							transform.GetChild(3).audio.clip = walkingSound;
						
							if(!transform.GetChild(3).audio.isPlaying && Input.GetMouseButton(0))
							{
								transform.GetChild(3).audio.Play ();
							}
					
									PlayerAnimationScript.Button_Clicked =	PlayerAnimationScript.Game_States.Left;
									positionCheck = 2;
									
							if(instances[0].transform.position.x >-6.5)
							{
								instances[0].transform.Translate(-Time.deltaTime * speed_player, 0, 0);
							
								virtPlayerTemp.transform.Translate(-Time.deltaTime * speed_player, 0, 0);	
									
							}	
						}
		}
		
			void TaskOfLeftButtonForTwoTouchPhase()
		{
			if(!DontMovePlayerImmediateFlag && !checkPlayerHasPowerUp)
						{
							transform.GetChild(3).audio.clip = walkingSound;
						
							if(!transform.GetChild(3).audio.isPlaying && Input.GetMouseButton(0))
							{
								transform.GetChild(3).audio.Play ();
							}
					
									PlayerAnimationScript.Button_Clicked =	PlayerAnimationScript.Game_States.Left;
									positionCheck = 2;
									
							if(instances[0].transform.position.x >-6.5)
							{
								instances[0].transform.Translate(-Time.deltaTime * speed_player/4, 0, 0);
							
								virtPlayerTemp.transform.Translate(-Time.deltaTime * speed_player/4, 0, 0);	
									
							}	
						}
		}
		
			/// <summary>
			/// Up stops at z 3.2 and down at z -2.8, the same z range MainClone spawns in;
			/// positionCheck changes only when the player actually moves.
			/// </summary>
			void TaskOfUpButton()
		{
			if(!DontMovePlayerImmediateFlag && !checkPlayerHasPowerUp)
						{
							transform.GetChild(3).audio.clip = walkingSound;
						
							if(!transform.GetChild(3).audio.isPlaying && Input.GetMouseButton(0))
							{
								transform.GetChild(3).audio.Play ();
							}
							transform.GetChild(3).audio.clip = walkingSound;
						
							if(!transform.GetChild(3).audio.isPlaying && Input.GetMouseButton(0))
							{
								transform.GetChild(3).audio.Play ();
							}
					
									PlayerAnimationScript.Button_Clicked = PlayerAnimationScript.Game_States.Up;
									
							if(instances[0].transform.position.z <3.2f)
							{
								instances[0].transform.Translate(0, 0, Time.deltaTime * speed_player);
							
								virtPlayerTemp.transform.Translate(0, 0, Time.deltaTime * speed_player);
									
									positionCheck = 3;
							
							}
						}
		}
		
			void TaskOfUpButtonForTwoTouchPhase()
		{
			if(!DontMovePlayerImmediateFlag && !checkPlayerHasPowerUp)
						{
							transform.GetChild(3).audio.clip = walkingSound;
						
							if(!transform.GetChild(3).audio.isPlaying && Input.GetMouseButton(0))
							{
								transform.GetChild(3).audio.Play ();
							}
					
									PlayerAnimationScript.Button_Clicked = PlayerAnimationScript.Game_States.Up;
									
							if(instances[0].transform.position.z <3.2f)
							{
								instances[0].transform.Translate(0, 0, Time.deltaTime * speed_player/4);
							
								virtPlayerTemp.transform.Translate(0, 0,Time.deltaTime * speed_player/4);
									
									positionCheck = 3;
							
							}
						}
		}
		
			void TaskOfDownButton()
		{
			if(!DontMovePlayerImmediateFlag && !checkPlayerHasPowerUp)
						{
							transform.GetChild(3).audio.clip = walkingSound;
						
							if(!transform.GetChild(3).audio.isPlaying && Input.GetMouseButton(0))
							{
								transform.GetChild(3).audio.Play ();
							}
					
									PlayerAnimationScript.Button_Clicked = PlayerAnimationScript.Game_States.Down;
									
							if(instances[0].transform.position.z >-2.8f)
							{
								instances[0].transform.Translate(0, 0, -Time.deltaTime * speed_player);
							
								virtPlayerTemp.transform.Translate(0, 0, -Time.deltaTime * speed_player);
								
								positionCheck =4;
							
							}
						}
		}
		
			void TaskOfDownButtonForTwoTouchPhase()
		{
			if(!DontMovePlayerImmediateFlag && !checkPlayerHasPowerUp)
						{
							transform.GetChild(3).audio.clip = walkingSound;
						
							if(!transform.GetChild(3).audio.isPlaying && Input.GetMouseButton(0))
							{
								transform.GetChild(3).audio.Play ();
							}
					
									PlayerAnimationScript.Button_Clicked = PlayerAnimationScript.Game_States.Down;
									
							if(instances[0].transform.position.z >-2.8f)
							{
								instances[0].transform.Translate(0, 0, -Time.deltaTime * speed_player/4);
							
								virtPlayerTemp.transform.Translate(0, 0, -Time.deltaTime * speed_player/4);
								
								positionCheck =4;
							
							}
						}
		}
		
		//Function for pause screen
		void MenusOfPause () 
		{
			// Drawn on each GUI pass while buttonclicked is MenusOfPause; time stays at scale 0
			// until Resume, or until Replay runs Start.
			Input.multiTouchEnabled = false;
			
			GUI.DrawTexture(new Rect(0,0, MenuScript.SCREEN_WIDTH, MenuScript.SCREEN_HEIGHT),backgroundImageBlackMenu);
			
			GUI.DrawTexture(new Rect(165, 95, 512,299),backgroundImageMainMenu);
			
			GUI.Label(new Rect(360,115, 128, 28)," ",Pause_Label);
	
			
			
				if (GUI.Button(new Rect(297,170,251,58), " " ,ResumeButton)) 
				{
					boolToogleButton = false;
					
					Time.timeScale = 1;

					// Sound is unmuted on resume only if the in-game sound setting is on; soundOff
					// muted it when the menu opened.
					if(inGameSoundFlag)
						soundOn();
					
					buttonclicked = Gamestates.IngameState;
				}	
				if(GUI.Button(new Rect(297,240,251,58), " " ,ReplayButton)) 
				{
					if(inGameSoundFlag)
						soundOn();
					
					
					// Replay from here removes obstacles by tag and holes by name, and Replay()
					// then resets the players and rebuilds the level.
					GameObject[] leftSideCars = GameObject.FindGameObjectsWithTag("LeftSideCars");
						
						foreach(GameObject go in leftSideCars)
						{
							Destroy(go);
						}
						
						GameObject[] rightSideCars = GameObject.FindGameObjectsWithTag("RightSideCars");
						
						foreach(GameObject go in rightSideCars)
						{
							Destroy(go);
						}
						
						if( level_Current ==1)
						{
							Destroy(GameObject.Find("RabbitHoleOne"));
						
							Destroy(GameObject.Find("RabbitHoleTwo"));
						
							Destroy(GameObject.Find("RabbitHoleThree"));
						}	
					
					
						AudioListener.pause = false;
					
					buttonclicked = Gamestates.Replay;
				}	
				
				if(GUI.Button(new Rect(297,310,251,58),string.Empty, MainMenuUnderPauseButton)) 
				{
					// In timed mode this goes straight to the menu scene; in count-up mode it asks
					// for confirmation on the quit screen, whose Yes leads to the survival score
					// screen.
					if( L_counter != 100000000)
					{
						Destroy(instances[0].gameObject);
					
						instances.Clear();
						
						// Set before the scene changes so that Update stops reading the now-empty
						// instances list.
						explicitlyDestroyPlayerFlag = true;
						
						Application.LoadLevel("MenuScene");
					
						boolToogleButton = false;
					}
					
					if( L_counter == 100000000)
					{
							buttonclicked = Gamestates.QUIT_STATE;
					}
				}	
				
				if(GUI.Button(new Rect(595,315,64,64), " " ,SettingsButton)) 
				{
					buttonclicked = Gamestates.Settings_State;
				}	
			
		}	
			
		/// <summary>
		/// Clears instances without destroying the arrived player, which stays alive through its
		/// entry in reachPlayer.
		/// </summary>
		void Clone()
		{
			instances.Clear();
		
			speed_player = temp_speed_player;
		
			MainClone();
		
			maxObject++;
		}	
			
		/// <summary>
		/// Mutes this object's source and children 0–3; child 4 stays audible, so the game-over
		/// clip can still be heard.
		/// </summary>
		void soundOff()
		{	
			audio.mute = true;
			
			transform.GetChild(0).audio.mute = true;
			
			transform.GetChild(1).audio.mute = true;
			
			transform.GetChild(2).audio.mute = true;	
			
			transform.GetChild(3).audio.mute = true;	
		}
			
		void soundOn()
		{	
			audio.mute = false;
			
			transform.GetChild(0).audio.mute = false;
			
			transform.GetChild(1).audio.mute = false;
			
			transform.GetChild(2).audio.mute = false;	
			
			transform.GetChild(3).audio.mute = false;
			
			// Unlike soundOff, this also touches child 4.
			transform.GetChild(4).audio.mute = false;	
		}	
		
		/// <summary>
		/// Runs on every GUI pass while in GameOverState. It restarts the game-over clip, removes
		/// obstacles, holes and power-ups, updates the stored best for time_Current, and shows the
		/// level-clear panel for three seconds when the goal was met before moving on to
		/// GameOverScreen.
		/// </summary>
		public void GameOver()
		{
			MenuScript.setGUIScale();
			// Play runs before soundOff, and soundOff leaves child 4 unmuted.
			transform.GetChild(4).audio.clip = gameOverSound;
			
			transform.GetChild(4).audio.Play();
			
			soundOff();
			
			positionCheck = 0;
			
			GameObject[] leftSideCars = GameObject.FindGameObjectsWithTag("LeftSideCars");
						
						foreach(GameObject go in leftSideCars)
						{
							Destroy(go);
							
							
						}
						GameObject[] rightSideCars = GameObject.FindGameObjectsWithTag("RightSideCars");
						
						foreach(GameObject go in rightSideCars)
						{
							Destroy(go);
						}
					
					if( level_Current ==1)
					{
						
						Destroy(GameObject.Find("RabbitHoleOne"));
						
						Destroy(GameObject.Find("RabbitHoleTwo"));
						
						Destroy(GameObject.Find("RabbitHoleThree"));
					}	
					
					if( level_Current == 2)
					{
						if(GameObject.Find("Glidder(Clone)"))
						{
							Destroy(GameObject.Find("Glidder(Clone)"));
						}
					}
					
					
					if( level_Current == 3)
					{
						if(GameObject.Find("SanDune(Clone)"))
						{
							Destroy(GameObject.Find("SanDune(Clone)"));
						}
					}
					
			boolToogleButton = true;
			
			explicitlyDestroyPlayerFlag = true;
			
			// The stored best is raised only when beaten, then read back so that the cached and
			// posted values match PlayerPrefs; posting is skipped when there is no network.
			if( time_Current ==1)
			{
				if(Score_reach > highestOneMinuteScore)
				{
					PlayerPrefs.SetInt("highestOneMinuteScore",Score_reach);
				}
				
				highestOneMinuteScore = PlayerPrefs.GetInt("highestOneMinuteScore");
			
				if (Application.internetReachability != NetworkReachability.NotReachable)
				{
					// Posts the best score with a fixed game string, the round-length code and the
					// device identifier.
					GetLeaderBoard.postPerdistrianSaved(highestOneMinuteScore.ToString() , "jrunner","1", SystemInfo.deviceUniqueIdentifier);
				}
			}
			
			if( time_Current ==2)
			{
				if(Score_reach > highestTwoMinuteScore)
				{
					PlayerPrefs.SetInt("highestTwoMinuteScore",Score_reach);
				}
				
				highestTwoMinuteScore = PlayerPrefs.GetInt("highestTwoMinuteScore");
				
				if (Application.internetReachability != NetworkReachability.NotReachable)
				{
					GetLeaderBoard.postPerdistrianSaved(highestTwoMinuteScore.ToString() , "jrunner","2", SystemInfo.deviceUniqueIdentifier);
				}
			}
			
			if( time_Current ==3)
			{
				if(Score_reach > highestThreeMinuteScore)
				{
					PlayerPrefs.SetInt("highestThreeMinuteScore",Score_reach);
				}
			
				highestThreeMinuteScore = PlayerPrefs.GetInt("highestThreeMinuteScore");
				
				if (Application.internetReachability != NetworkReachability.NotReachable)
				{
					GetLeaderBoard.postPerdistrianSaved(highestThreeMinuteScore.ToString() , "jrunner","3", SystemInfo.deviceUniqueIdentifier);
				}
			}
			
			// The level 1 panel shows while the flag is 1; if the goal was not met, the check at
			// the end of this method moves on to GameOverScreen in the same pass.
			if( AweSomeLabelFlag == 1 && level_Current == 1)
			{
				counterTime = Time.time - tempTime;
				
				GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));
				
				GUI.DrawTexture(new Rect(168, 93, 512, 299), backgroundImageMainMenu);
				
				GUI.DrawTexture (new Rect(220, 120, 409, 54), AwesomeLabelOnLevelClear);
				
				GUI.DrawTexture (new Rect(220, 220, 388, 82), UnlockLevelMessageLabel);
				
				GUI.EndGroup();
			}
			
			if( AweSomeLabelFlagSnow == 1 && level_Current == 2 && ACTUAL_TRASURE_BOX_SCORE >=20000)
			{
				counterTime = Time.time - tempTimeSnow;
				
				GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));
				
				GUI.DrawTexture(new Rect(168, 93, 512, 299), backgroundImageMainMenu);
				
				GUI.DrawTexture (new Rect(220, 120, 409, 54), AwesomeLabelOnLevelClear);
				
				GUI.DrawTexture (new Rect(220, 220, 388, 82), UnlockLevelMessageLabel);
				
				GUI.EndGroup();
				print("tempTimeSnow = " +tempTimeSnow);
				print("awesome at snow");
			}
			
			
			// Example: with tempTime 100.0, at 103.1 counterTime is 3.1, so the flag is saved as 0
			// and the panel never shows again for that level.
			if(counterTime > 3)
			{
				if (level_Current == 1)
				{
					PlayerPrefs.SetInt("awesomeFlag",0);
					
					AweSomeLabelFlag = PlayerPrefs.GetInt("awesomeFlag");
					
					buttonclicked = Gamestates.GameOverScreen;
				}
				if (level_Current == 2)
				{
					PlayerPrefs.SetInt("awesomeFlagSnow",0);							
		
					AweSomeLabelFlagSnow = PlayerPrefs.GetInt("awesomeFlagSnow");
					
					buttonclicked = Gamestates.GameOverScreen;
				}
			}
					
			
			// Once a level's panel has been shown, later rounds go straight to the score screen.
			if (AweSomeLabelFlag == 0 && level_Current == 1)
			{ 
				buttonclicked = Gamestates.GameOverScreen;
			}
			
			if (AweSomeLabelFlagSnow == 0 && level_Current == 2)
			{ 
				buttonclicked = Gamestates.GameOverScreen;
			}
			
			if(level_Current == 1 && ACTUAL_TRASURE_BOX_SCORE <10000 || (level_Current == 2 && ACTUAL_TRASURE_BOX_SCORE < 20000 || level_Current == 3 ))
			{
				buttonclicked = Gamestates.GameOverScreen;
			}
		}	
		
		public void GameOverScreen()
		{
			Input.multiTouchEnabled = false;
			
			// TextForScore is enlarged and turned white for this screen; setData sets it back to
			// 17 and yellow on replay.
			TextForScore.fontSize			= 	22;
			TextForScore.normal.textColor	=	Color.white;
			
			GUI.DrawTexture(new Rect(70 , 40 , 707 ,413), GameOverBackGround);
			
			GUI.Label( new Rect(215,175,400,40), "YOUR SCORE" , TextForScore);
			
			if(time_Current == 1)
			{
				GUI.Label( new Rect(215,215,400,40), "Maximum Pedestrian Survived :- "+highestOneMinuteScore , TextForScore);
			}
			
			if(time_Current == 2)
			{
				GUI.Label( new Rect(215,215,400,40), "Maximum Pedestrian Survived :- "+highestTwoMinuteScore , TextForScore);
			}
			
			if(time_Current == 3)
			{
				GUI.Label( new Rect(215,215,400,40), "Maximum Pedestrian Survived :- "+highestThreeMinuteScore , TextForScore);
			}
			
			GUI.Label( new Rect(215,255,400,40), "Pedestrian Survived :- "+Score_reach , TextForScore);
			
		
			GUI.Label( new Rect(215,295,400,40), "Pedestrian Killed :- "+Score_dead , TextForScore);
		
			// The treasure line appears only while that level's goal is unmet.
			if(level_Current == 1 && CURRENT_TREASUREBOX_SCORE < 10000f && L_counter != 100000000)
			{
				GUI.Label( new Rect(215,335,400,40), "TreasureBox Score :- "+CURRENT_TREASUREBOX_SCORE , TextForScore);			
			}
			if(level_Current == 2 && CURRENT_TREASUREBOX_SCORE < 20000f && L_counter != 100000000)
			{
				GUI.Label( new Rect(215,335,400,40), "TreasureBox Score :- "+ (CURRENT_TREASUREBOX_SCORE - 10000) , TextForScore);			
			}
			if(GUI.Button(new Rect(150,390,200,50), " ",ReplayButton))
			{
				// Only the state changes here; the rebuild happens in Replay on the next GUI pass.
				buttonclicked = Gamestates.Replay;
				soundOn();
			}
			if(GUI.Button(new Rect(500,390,200,50), " ", MainMenuUnderPauseButton)) 
			{
				explicitlyDestroyPlayerFlag = true;
				
				Application.LoadLevel("MenuScene");
			
				boolToogleButton = false;
			}
		}
		
		public  void Replay ()
		{
			// Runs once, from OnGUI. Start reloads assets and spawns a player and obstacles; the
			// player and follower that Start spawns are destroyed by the loop and the follower
			// destroy below, and MainClone at the end spawns the one the round uses. The state and
			// Temptime are set last, so the timer starts from now.
			Destroy(virtPlayerTemp);
			
			Start();
	
		if (level_Current == 1)
		{
			LEVEL2UNLOCKER = LEVEL2UNLOCKERTEMP = 0;
			
			CURRENT_TREASUREBOX_SCORE = MenuScript.TREASURE_BOX_SCORE_REF;
		}

		if (level_Current == 2)
		{
			LEVEL2UNLOCKERTEMP = 0;
			
			LEVEL2UNLOCKER = 0;
			
			CURRENT_TREASUREBOX_SCORE = MenuScript.TREASURE_BOX_SCORE_REF;
		}
			maxObject = 1;
			
			Score_dead = Score_reach = 0;
		
			FlagForTreasureBoxCollectionLabel = true;
			
			if(CheckPowerUpIsExistOrNot)
			{
				if(level_Current == 2)
				{
					Destroy(glidderTemp);
				}
				if(level_Current == 3)
				{
					Destroy(SanDuneTemp);
				}
				
				CheckPowerUpIsExistOrNot = false;
			}
			
			checkPlayerHasPowerUp = false;
			
			// Parked players from the previous round are destroyed.
			for( int i =0; i < reachPlayer.Count; i++)
				{
					Destroy(reachPlayer[i]);
					
				}
			
			reachPlayer.Clear();
			
			for( int i =0; i < instances.Count; i++)
				{
					Destroy(instances[i].gameObject);
					
				}
				
				onlyOnce = false;
			
				Destroy(virtPlayerTemp.gameObject);
					
				boolToogleButton = false;
				
				Time.timeScale = 1;
				
				explicitlyDestroyPlayerFlag = false;
				
				instances.Clear();
				
			// Clearing the flags and drawing new times lets all five boxes appear again.
			powerUpFlag1 = powerUpFlag2 = powerUpFlag3 = powerUpFlag4 =powerUpFlag5 = false;
			
			setTimeRangeForTreasureBox();
			
			MainClone();
			
			buttonclicked = Gamestates.IngameState;
			
			Temptime = Time.time;
		}	
		
			private void generateTreasureBox()
		{
			transform.GetChild(1).audio.clip = treasureBoxGenerateSound;
						
			transform.GetChild(1).audio.Play ();
			
			// The box spawns in x 3..7.55, z -2.8..2.5, announced by a sound on child 1.
			TreasureBoxTemp = (GameObject)Instantiate(TreasureBox, new Vector3(UnityEngine.Random.Range(3f,7.55f), 0.9f, UnityEngine.Random.Range(-2.8f, 2.5f)), Quaternion.Euler(0,0,0));
		}
		
		public void setTimeRangeForTreasureBox()
		{
			// Random.Range with int arguments excludes the maximum, so powerUp1 is 15..29 and
			// powerUp5 is 151..164; each window starts after the previous one ends.
			powerUp1 = UnityEngine.Random.Range(15, 30);
					
			powerUp2 = UnityEngine.Random.Range(61, 80);

			powerUp3 = UnityEngine.Random.Range(91, 110);

			powerUp4 = UnityEngine.Random.Range(121, 140);

			powerUp5 = UnityEngine.Random.Range(151, 165);
		}
		
		void OnApplicationPause (bool isInterrupt1)
		{
			// Unity calls this on both pause and resume and the argument is ignored; either call
			// during play makes the next InGame pass open the pause menu.
			if(buttonclicked == Gamestates.IngameState && buttonclicked != Gamestates.GameOverState)
			{
				boolToogleButton = true;
				isInterrupt = true;
			}
		}
		
		void SettingsAtInGame()
		{
			MenuScript.setGUIScale();
			
			GUI.DrawTexture(new Rect(0,0, MenuScript.SCREEN_WIDTH, MenuScript.SCREEN_HEIGHT),backgroundImageBlackMenu);
			
			GUI.BeginGroup(new Rect(0, 0, Screen.width, Screen.height));
			
			GUI.DrawTexture(new Rect(200,100,512,299), backgroundImageMainMenu);
			
			GUI.DrawTexture(new Rect(355, 130, 203, 50), Settings_Label);	
			
			GUI.DrawTexture(new Rect(340, 240, 99, 27), Sound_Music_Label);
			
			// The toggle's result is saved on each pass: off pauses the AudioListener and stores
			// 0, on resumes it and stores 1, the same key Start reads.
			inGameSoundFlag = GUI.Toggle(new Rect (470, 230, 97, 47),inGameSoundFlag, " ", GUIStyle.none);
			
			print("InGameSoundFlag settings2 " + inGameSoundFlag);
			
			if(!inGameSoundFlag)
			{
				print("Sound off");
				
				AudioListener.pause = true;
				
				PlayerPrefs.SetInt("soundFlag",0);
			}
			if(inGameSoundFlag)
			{
				print("Sound on");
				
				AudioListener.pause = false;
				
				PlayerPrefs.SetInt("soundFlag",1);
			}
			
			// Drawn over the unstyled toggle so that the texture shows the current state.
			GUI.DrawTexture(new Rect(470, 230, 97, 47), inGameSoundFlag ? Sound_On_Button : Sound_Off_Button); 
					
			GUI.EndGroup();
			
			if(GUI.Button (new Rect(15, 420, 64, 52),string.Empty, BackButton))
			{
				buttonclicked = Gamestates.MenusOfPause;
			}
		}
		
		public void GameQuit() 
		{
			MenuScript.setGUIScale();
			
			GUI.DrawTexture(new Rect(0,0, MenuScript.SCREEN_WIDTH, MenuScript.SCREEN_HEIGHT),backgroundImageBlackMenu);
			
			GUI.DrawTexture(new Rect(195,95,512,299),backgroundImageOfPopUp);
	
			GUI.Label (new Rect (320,150,256,58), string.Empty,Quit_BackGround);
				
				// Yes clears every round object by tag or clone name, then shows the survival
				// score screen. No returns to the in-game state, where boolToogleButton, still set
				// from the pause, sends the next pass back to the pause menu.
				if(GUI.Button(new Rect(225,270,211,58),string.Empty, YesButtonForQuit)) 
				{
					GameObject[] leftSideCars = GameObject.FindGameObjectsWithTag("LeftSideCars");
						
						foreach(GameObject go in leftSideCars)
						{
							Destroy(go);
						}
						
						GameObject[] rightSideCars = GameObject.FindGameObjectsWithTag("RightSideCars");
						
						foreach(GameObject go in rightSideCars)
						{
							Destroy(go);
						}
					
					if( level_Current ==1)
					{
						Destroy(GameObject.Find("RabbitHoleOne"));
						
						Destroy(GameObject.Find("RabbitHoleTwo"));
						
						Destroy(GameObject.Find("RabbitHoleThree"));
					}
					
					if( level_Current == 2)
					{
						if(GameObject.Find("Glidder(Clone)"))
						{
							Destroy(GameObject.Find("Glidder(Clone)"));
						}
					}
					
					if( level_Current == 3)
					{
						if(GameObject.Find("SanDune(Clone)"))
						{
							Destroy(GameObject.Find("SanDune(Clone)"));
						}
					}
					
					// The player and follower are found by their clone names.
					Destroy(GameObject.Find("F_Player(Clone)"));
					
					Destroy(GameObject.Find("Player(Clone)"));
					
					instances.Clear();
					
					explicitlyDestroyPlayerFlag = true;
					
					buttonclicked = Gamestates.survivalGameOverScreen;
				}
				
				if(GUI.Button(new Rect(470,270,211,58),string.Empty, NoButtonForQuit)) 
				{
					buttonclicked = Gamestates.IngameState;
				}
		}
		
		public void SurvivalGameOverScreen()
		{
			// Pausing left timeScale at 0, and Invoke counts scaled time, so it is restored here
			// for GoToMainMenu to fire after two seconds.
			Time.timeScale =1;
			
			TextForScore.fontSize			= 	22;
			
			TextForScore.normal.textColor	=	Color.white;
		
			// Same best-score pattern as GameOver, posted with round-length code "0".
			if(Score_reach > highestSurvivalScore)
			{
				PlayerPrefs.SetInt("highestSurvivalScore",Score_reach);
			}
			
			highestSurvivalScore = PlayerPrefs.GetInt("highestSurvivalScore");

			if (Application.internetReachability != NetworkReachability.NotReachable)
			{
				GetLeaderBoard.postPerdistrianSaved(PlayerPrefs.GetInt("highestSurvivalScore").ToString() , "jrunner","0", SystemInfo.deviceUniqueIdentifier);
			}
			
			GUI.DrawTexture(new Rect(70 , 40 , 707 ,413), GameOverBackGround);
			
			GUI.Label( new Rect(215,175,400,40), "YOUR SCORE" , TextForScore);
			
			GUI.Label( new Rect(215,225,400,40), "Maximum Pedestrian Survived :- "+highestSurvivalScore , TextForScore);
			
			GUI.Label( new Rect(215,275,400,40), "Pedestrian Survived :- "+Score_reach , TextForScore);
		
			GUI.Label( new Rect(215,325,400,40), "Pedestrian Killed :- "+Score_dead , TextForScore);
		
			Invoke("GoToMainMenu", 2f);
		}
		
		public void GoToMainMenu()
		{
			// Static fields such as instances and the scores are not reset by the scene load;
			// Awake and Start handle them next time.
			Application.LoadLevel("MenuScene");
			
			boolToogleButton = false;
		}
}
