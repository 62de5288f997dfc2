using UnityEngine;
//Main menu script of MenuScene, where the game starts: the player picks the level and the time, and the game scene is loaded.
public class MenuScript : MonoBehaviour 
{
	public static int N_Level = 1; //level 1 city, 2 snow, 3 desert
	public static int N_time; //minutes of the round, 0 for survival
	public static int TREASURE_BOX_SCORE_REF; //treasure score the level starts from
	
	public static bool flagForInGameMusic;
	public static bool playerNameNotExist;
	public static bool isNameAlreadyExistOrNot;
	
	//Layout that every GUI rect of the game is written for
	public static float SCREEN_WIDTH = 854;
	public static float SCREEN_HEIGHT = 480;
	
	bool showLeaderBoard;
	string playerName = "";
	
	void Start()
	{
		if (! PlayerPrefs.HasKey("soundFlag"))
			PlayerPrefs.SetInt("soundFlag", 1);
		flagForInGameMusic = PlayerPrefs.GetInt("soundFlag") == 1;
	}
	
	//Scales the 854 x 480 layout to the screen
	public static void setGUIScale()
	{
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / SCREEN_WIDTH, Screen.height / SCREEN_HEIGHT, 1));
	}
	
	void OnGUI()
	{
		setGUIScale();
		
		if (showLeaderBoard)
		{
			LeaderBoard();
			return;
		}
		
		GUI.Label(new Rect(327, 40, 200, 40), "Level " + N_Level);
		
		for (int level = 1; level <= 3; level++)
		{
			if (GUI.Button(new Rect(100 + 227 * (level - 1), 100, 200, 60), "Level " + level))
			{
				N_Level = level;
			}
		}
		
		for (int time = 1; time <= 3; time++)
		{
			if (GUI.Button(new Rect(30 + 207 * (time - 1), 200, 180, 60), time + (time == 1 ? " Minute" : " Minutes")))
			{
				StartGame(time);
			}
		}
		
		if (GUI.Button(new Rect(651, 200, 180, 60), "Survival"))
		{
			StartGame(0);
		}
		
		if (GUI.Button(new Rect(327, 300, 200, 60), "Leaderboard"))
		{
			playerNameNotExist = false;
			
			GetLeaderBoard.getLeaderBoardInfo();
			
			GetLeaderBoard.getPlayerInfo(SystemInfo.deviceUniqueIdentifier);
			
			showLeaderBoard = true;
		}
		
		playerName = GUI.TextField(new Rect(100, 400, 300, 50), playerName);
		
		if (GUI.Button(new Rect(420, 400, 200, 50), "Submit Name"))
		{
			isNameAlreadyExistOrNot = false;
			
			GetLeaderBoard.postName(playerName, SystemInfo.deviceUniqueIdentifier, "jrunner", PlayerPrefs.HasKey("playerName") ? "0" : "1");
			
			PlayerPrefs.SetString("playerName", playerName);
		}
		
		if (isNameAlreadyExistOrNot)
		{
			GUI.Label(new Rect(640, 400, 200, 50), "Name already exists");
		}
	}
	
	//Global leaderboard, and the player's own row, once the server has answered
	void LeaderBoard()
	{
		if (!playerNameNotExist)
		{
			GUI.Label(new Rect(327, 200, 200, 40), "Loading...");
		}
		else
		{
			GUI.Label(new Rect(40, 20, 774, 30), "Rank | Name | Total | 1 Minute | 2 Minutes | 3 Minutes | Survival");
			
			for (int i = 0; i < GetLeaderBoard.leaders.Count && i < 10; i++)
			{
				GUI.Label(new Rect(40, 55 + 32 * i, 774, 30), LeaderBoardRow(GetLeaderBoard.leaders[i]));
			}
			
			if (GetLeaderBoard.leaders2.Count > 0)
			{
				GUI.Label(new Rect(100, 380, 714, 30), "You: " + LeaderBoardRow(GetLeaderBoard.leaders2[0]));
			}
		}
		
		if (GUI.Button(new Rect(15, 420, 64, 52), "Back"))
		{
			showLeaderBoard = false;
		}
	}
	
	string LeaderBoardRow(Player player)
	{
		return player.rank + " | " + player.player_name + " | " + player.totalPedistrians + " | " + player.time1 + " | " + player.time2 + " | " + player.time3 + " | " + player.time4;
	}
	
	void StartGame(int time)
	{
		N_time = time;
		
		GameControl.L_counter = time == 0 ? 100000000 : time * 60;
		
		TREASURE_BOX_SCORE_REF = 10000 * (N_Level - 1);
		
		Application.LoadLevel("GameScene");
	}
}
