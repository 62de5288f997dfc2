/*
 * Builds the game's prefabs and scenes for the stub engine, then drives it from console lines.
 * Setup resets the engine first, so it can run again in one process. Objects passed to
 * Engine.Asset leave the scene and serve as prefabs, while the Request object stays live. Main
 * calls Setup before Engine.Run so that the first command already meets the menu.
 */
using System;
using System.Reflection;
using UnityEngine;
//The host's part, in place of the Unity editor's scenes and prefabs: sets them up, loads MenuScene and runs frames on the typed lines.
public static class Program
{
	/// <summary>
	/// There are eight names per level, for levels 1 to 3 in order. Within each eight, the first
	/// four get the LeftSideCars tag: SnowDown at index 12 gives 12 % 8 = 4, so it is tagged
	/// RightSideCars. A repeated name is stored again under the same path and replaces the earlier
	/// prefab.
	/// </summary>
	static string[] obstacles =
	{
		"BusLeft", "CarLeft", "TractorLeft", "TruckLeft", "BusRight", "CarRight", "TractorRight", "TruckRight",
		"SnowTop", "IceStones_Top", "SlaigeTop", "SlaigeTop", "SnowDown", "IceStones_Down", "SlaigeDown", "SlaigeDown",
		"WoodAtMountainTop", "CutWoodTop", "WoodRoundTop", "WoodAtMountainTop", "WoodAtMountainDown", "CutWoodDown", "WoodRoundDown", "WoodAtMountainDown"
	};
	
	public static void Main()
	{
		Setup();
		Engine.Run(Console.In);
	}
	
	public static void Setup()
	{
		Engine.Reset();
		// Awake runs here and marks the object to survive scene loads, so Request.request stays
		// valid after MenuScene and GameScene are loaded.
		new GameObject("Request", typeof(Request));
		Engine.scenes["MenuScene"] = delegate { new GameObject("Menu", typeof(MenuScript)); };
		Engine.scenes["GameScene"] = GameScene;
		Engine.Asset("Prefabs/Player", new GameObject("Player", typeof(PlayerAnimationScript), typeof(BoxCollider), typeof(MeshRenderer)));
		GameObject glidder = new GameObject("Glidder", typeof(BoxCollider));
		new GameObject("GlidderSprite", typeof(SpritePlay)).transform.parent = glidder.transform;
		foreach (GameObject trigger in new GameObject[] { glidder, new GameObject("SanDune", typeof(BoxCollider)), new GameObject("TreasureBox", typeof(BoxCollider)),
			new GameObject("RabbitHole", typeof(BoxCollider), typeof(PlayerMoveToBlackHole)) })
		{
			trigger.GetComponent<BoxCollider>().isTrigger = true;
			Engine.Asset("Prefabs/" + trigger.name, trigger);
		}
		for (int i = 0; i < obstacles.Length; i++)
		{
			GameObject obstacle = new GameObject(obstacles[i], typeof(ObstacleScript), typeof(BoxCollider));
			obstacle.tag = i % 8 < 4 ? "LeftSideCars" : "RightSideCars";
			Engine.Asset("Prefabs/" + obstacles[i], obstacle);
		}
		Application.LoadLevel("MenuScene");
		Engine.Frame();
		Engine.Frame();
	}
	
	//The game scene: GameControl with its sound and five sound children, and blank clips in its clip fields.
	static void GameScene()
	{
		GameObject game = new GameObject("GameControl", typeof(AudioSource));
		// The order matters, because PlayerAnimationScript.PlaySound plays child 0 for obstacles
		// and child 1 for effects.
		foreach (string sound in new string[] { "CarSound", "EffectSound", "TimerSound", "WalkingSound", "GameOverSound" })
			new GameObject(sound, typeof(AudioSource)).transform.parent = game.transform;
		GameControl control = game.AddComponent<GameControl>();
		foreach (FieldInfo field in typeof(GameControl).GetFields())
		{
			if (field.FieldType == typeof(AudioClip))
				field.SetValue(control, new AudioClip { name = field.Name });
			if (field.FieldType == typeof(AudioClip[]))
			{
				AudioClip[] clips = (AudioClip[])field.GetValue(control);
				for (int i = 0; i < clips.Length; i++)
					clips[i] = new AudioClip { name = field.Name + i };
			}
		}
	}
}
