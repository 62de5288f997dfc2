/*
 * Drives whole rounds through the typed command engine, then checks the scene, the screen text
 * from Engine.Look, the log and saved PlayerPrefs. Every round starts from the menu through Play.
 * Tests that loop over levels call NewRun first so that each pass begins with a fresh setup.
 * Pedestrian reads the first entry of GameControl.instances, so after a death or a crossing it
 * names the replacement, while a local variable still holds the old object. A destroyed old object
 * then tests false.
 */
using System;
using UnityEngine;
using Xunit;

public class GameTests : GameTest
{
	[Fact]
	public void Menu_starts_a_level_1_round()
	{
		// Level 1 with 1 minute taps "tap 200 130" and then "tap 120 230".
		Play(1, 1);
		Assert.Equal(-6.5f, Pedestrian.transform.position.x);
		// Lanes sorts the x positions, so the lanes compare in ascending order whatever order the
		// scene returns them in.
		Assert.Equal(new float[] { -5.35f, -3.85f, -2.3f, -0.65f }, Lanes("LeftSideCars"));
		Assert.Equal(new float[] { 3.17f, 4.7f, 6.15f, 7.65f }, Lanes("RightSideCars"));
		// Left-side obstacles start at z 6.5; a later test sees them near z 0 to 1 two seconds in.
		Assert.All(GameObject.FindGameObjectsWithTag("LeftSideCars"), o => Assert.Equal(6.5f, o.transform.position.z));
		Assert.True(GameObject.Find("RabbitHoleOne") && GameObject.Find("RabbitHoleTwo") && GameObject.Find("RabbitHoleThree"));
		Shows("label \" 60\"", "texture timer", "label \"Survived: 0\"", "label \"Killed:  0\"", "label \" : 0\"");
	}

	[Fact]
	public void Snow_and_desert_have_their_lanes_and_at_times_a_power_up_that_carries_the_pedestrian_across()
	{
		foreach (int level in new int[] { 2, 3 })
		{
			NewRun();
			Play(level, 1);
			Assert.Equal(level == 2 ? new float[] { -5.35f, -3.85f, -2.38f, -0.77f } : new float[] { -5.15f, -3.65f, -2.25f, -0.8f }, Lanes("LeftSideCars"));
			Assert.Equal(level == 2 ? new float[] { 3.3f, 4.74f, 6, 7.36f } : new float[] { 3, 4.5f, 6, 7.5f }, Lanes("RightSideCars"));
			Assert.False(GameObject.Find("RabbitHoleOne"));
			// The " : 0" label is shown on level 2 and not on level 3.
			Assert.Equal(level == 2, Engine.Look().Contains("label \" : 0\""));
			string powerUp = level == 2 ? "Glidder(Clone)" : "SanDune(Clone)";
			// Up to 40 steps of 0.04 s, 1.6 s in all, until the power-up appears. Each step first
			// puts the pedestrian back at x -8.
			for (int i = 0; i < 40 && !GameObject.Find(powerUp); i++)
			{
				Pedestrian.transform.position = new Vector3(-8, 0.9f, 0);
				Do("wait 0.04");
			}
			Assert.Equal(1, Count(powerUp));
			GameObject pedestrian = Pedestrian, carrier = GameObject.Find(powerUp);
			// Setting the carrier onto the pedestrian makes the two touch on the next 0.04 s step.
			carrier.transform.position = pedestrian.transform.position;
			Do("wait 0.04");
			Shows("EffectSound (0, 0, 0) plays " + (level == 2 ? "glidderCoughtSound" : "sandDuneCoughtSound"));
			// Short-circuits on level 3, so the sprite animation is checked on the level 2 carrier
			// only.
			Assert.True(level == 3 || carrier.transform.GetChild(0).gameObject.GetComponent<SpritePlay>().enabled);
			Assert.Equal(level == 2, pedestrian.GetComponent<MeshRenderer>().enabled);
			// Holding left does not stop the ride. After 8 s the pedestrian sits at x 9 to 9.2,
			// the same x as the carrier.
			Do("hold " + Left + " 0.5", "wait 8");
			Assert.InRange(pedestrian.transform.position.x, 9, 9.2f);
			Assert.Equal(carrier.transform.position.x, pedestrian.transform.position.x);
			Do("hold " + Right + " 0.1");
			Shows("label \"Survived: 1\"", "label \"Killed:  0\"");
			Assert.True(pedestrian.GetComponent<MeshRenderer>().enabled);
		}
	}

	[Fact]
	public void A_pedestrian_walked_into_a_lane_is_hit_counted_killed_and_replaced()
	{
		Play(2, 1);
		GameObject pedestrian = Pedestrian;
		// A 0.3 s walk right on level 2 puts the pedestrian into a lane, and 4 s is given for an
		// obstacle to reach it.
		Do("hold " + Right + " 0.3", "wait 4");
		Assert.False(pedestrian);
		Assert.Equal(-6.5f, Pedestrian.transform.position.x);
		Assert.Equal(1, Game.Score_dead);
		Shows("label \"Killed:  1\"");
		// The blood splatter is placed where the dead pedestrian last stood.
		Assert.Equal(pedestrian.transform.position, Game.BloodSplatterTemp.transform.position);
		Shows("plays deathSound", "plays carSkidSound");
	}

	[Fact]
	public void Each_pedestrian_walked_onto_a_rabbit_hole_is_lost_into_it()
	{
		Play(1, 1);
		foreach (GameObject hole in new GameObject[] { GameObject.Find("RabbitHoleOne"), GameObject.Find("RabbitHoleThree") })
		{
			GameObject pedestrian = Pedestrian;
			// Starting 1.05 to the left of the hole, at the hole's z and y 0.9, a 0.02 s push
			// right is enough for contact.
			pedestrian.transform.position = new Vector3(hole.transform.position.x - 1.05f, 0.9f, hole.transform.position.z);
			Do("hold " + Right + " 0.02", "wait 0.02");
			Assert.False(pedestrian);
			Assert.Equal(hole.transform.position, pedestrian.transform.position);
			Assert.Equal(-6.5f, Pedestrian.transform.position.x);
			Shows("EffectSound (0, 0, 0) plays manHoleSound");
		}
		// Falling into a hole counts as a kill: two holes give Killed 2.
		Shows("label \"Killed:  2\"");
	}

	[Fact]
	public void Holding_right_crosses_and_a_new_pedestrian_starts_after_a_second()
	{
		Play(1, 1);
		GameObject first = Pedestrian;
		Lift();
		// A 4 s hold from x -6.5 carries the pedestrian past x 9, more than 15.5 units.
		Do("hold " + Right + " 4");
		Shows("label \"Survived: 1\"");
		Assert.True(first.transform.position.x >= 9);
		Assert.NotSame(first, Pedestrian);
		// The crossed pedestrian stays in the scene next to its replacement.
		Assert.Equal(2, Count("Player(Clone)"));
		Do("hold " + Right + " 0.5");
		// The replacement has not moved yet after 0.5 s of holding.
		Assert.Equal(-6.5f, Pedestrian.transform.position.x);
		Lift();
		// After another 0.5 s, a second in all, it walks.
		Do("wait 0.5", "hold " + Right + " 0.5");
		Assert.True(Pedestrian.transform.position.x > -6.5f);
	}

	[Fact]
	public void Pads_keep_the_pedestrian_in_bounds_and_a_second_finger_moves_it_slower()
	{
		Play(1, 1);
		// Holding left at the start leaves x at -6.5, the lower bound.
		Do("hold " + Left + " 1");
		Assert.Equal(-6.5f, Pedestrian.transform.position.x);
		Lift();
		// Up and Right held together for 3 s cover only about 3 units in x, against more than 15.5
		// units in 4 s with one finger.
		Do("hold " + Up + " " + Right + " 3");
		Vector3 p = Pedestrian.transform.position;
		Assert.InRange(p.z, 3.2f, 3.25f);
		Assert.InRange(p.x, -3.55f, -3.45f);
		GameObject pushed = Pedestrian;
		// Put at x 9.5, the pedestrian is gone within one 0.04 s step, yet Survived stays 0.
		pushed.transform.position = new Vector3(9.5f, 0.9f, 0);
		Do("wait 0.04");
		Assert.False(pushed);
		Assert.Equal(-6.5f, Pedestrian.transform.position.x);
		Shows("label \"Survived: 0\"");
	}

	[Fact]
	public void Countdown_warns_then_ends_on_the_game_over_screen()
	{
		Play(1, 1);
		Lift();
		// A 4.5 s crossing plus 47 s of waiting is 51.5 s: the warning sound has played but the
		// round has not ended.
		Do("hold " + Right + " 4.5", "wait 47");
		Shows("TimerSound (0, 0, 0) plays timerSound");
		Assert.DoesNotContain("gameOVER", log.ToString());
		// 9 s more, 60.5 s in all, passes the minute and logs the gameOVER event.
		Do("wait 9");
		Assert.Contains("Flurry event: gameOVER", log.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("highestOneMinuteScore"));
		Shows("label \"Maximum Pedestrian Survived :- 1\"", "label \"Pedestrian Survived :- 1\"", "label \"Pedestrian Killed :- 0\"",
			"label \"TreasureBox Score :- 0\"", "button Replay-Normal-BTN (150, 390", "button MAIN-MENU-NORMAL-UNDER-PAUSE (500, 390");
		Do(GameOverMainMenu);
		Shows("button \"Survival\"");
		Play(1, 1);
		// Four crossings give 4 crossed pedestrians plus the waiting one, 5 clones, so nothing
		// from the earlier round is left.
		Cross(4);
		Assert.Equal(5, Count("Player(Clone)"));
	}

	[Fact]
	public void Treasure_boxes_come_at_their_times_and_go_after_ten_seconds()
	{
		Play(1, 1);
		// At most 310 steps of 0.1 s, 31 s in all.
		for (int i = 0; i < 310 && !GameObject.Find("TreasureBox(Clone)"); i++)
			Do("wait 0.1");
		Assert.InRange(GameControl.counter, 15, 30.1f);
		// The box is still there at 9.8 s and gone by 10.2 s.
		Do("wait 9.8");
		Assert.True(GameObject.Find("TreasureBox(Clone)"));
		Do("wait 0.4");
		Assert.False(GameObject.Find("TreasureBox(Clone)"));
	}

	[Fact]
	public void Five_boxes_picked_up_in_a_three_minute_round_clear_the_level_and_its_awesome_flag()
	{
		foreach (int level in new int[] { 1, 2 })
		{
			NewRun();
			Play(level, 3);
			for (int box = 1; box <= 5; box++)
			{
				while (!GameObject.Find("TreasureBox(Clone)"))
					Do("wait 0.1");
				// Putting the pedestrian on the box collects it within 0.02 s.
				Pedestrian.transform.position = GameObject.Find("TreasureBox(Clone)").transform.position;
				Do("wait 0.02");
				Assert.False(GameObject.Find("TreasureBox(Clone)"));
				Shows("EffectSound (0, 0, 0) plays treasureBoxCollectionSound");
				// Each box adds 2000. The score is not cleared by NewRun, so level 2 starts from
				// level 1's 10000: its first box makes 12000 and its fifth makes 20000.
				Assert.Equal(10000 * (level - 1) + 2000 * box, GameControl.CURRENT_TREASUREBOX_SCORE);
			}
			// The wait goes on until the counter reaches about 182, past the 180 s round; the cast
			// to int drops the fraction.
			Do("wait " + (int)(182 - GameControl.counter));
			Shows("texture AWESOME-LABEL", "texture UNLOCK-LEVEL-LABEL");
			Assert.Equal(1, PlayerPrefs.GetInt(level == 1 ? "awesomeFlag" : "awesomeFlagSnow"));
			Do("wait 3");
			// The awesome flag is cleared again 3 s later.
			Assert.Equal(0, PlayerPrefs.GetInt(level == 1 ? "awesomeFlag" : "awesomeFlagSnow"));
			Assert.DoesNotContain("TreasureBox Score", Engine.Look());
		}
	}

	[Fact]
	public void Pause_by_button_key_or_suspend_stops_the_game_until_resumed()
	{
		Play(1, 1);
		// Pausing is tried in three ways: the on-screen button, the Escape key and an app suspend.
		foreach (string pause in new string[] { Pause, "key Escape", "suspend" })
		{
			Do(pause);
			Shows("label PAUSED-LABEL");
			float time = Time.time;
			Lift();
			Do("hold " + Right + " 1");
			// While paused, a 1 s hold advances neither Time.time nor the pedestrian.
			Assert.Equal(time, Time.time);
			Assert.Equal(-6.5f, Pedestrian.transform.position.x);
			Do(Resume);
			Assert.Equal(GameControl.Gamestates.IngameState, GameControl.buttonclicked);
			Do("hold " + Right + " 0.2");
			Assert.True(Pedestrian.transform.position.x > -6.5f);
			// Putting the pedestrian back at the start lets the next pass check x -6.5 again.
			Pedestrian.transform.position = new Vector3(-6.5f, 0.9f, 0);
		}
	}

	[Fact]
	public void Settings_under_pause_saves_the_sound_toggle_and_main_menu_leaves_the_round()
	{
		Play(1, 1);
		// The tap at 518 253 toggles sound. The first toggle turns it off, saves soundFlag 0 and
		// pauses the AudioListener.
		Do(Pause, Settings, "tap 518 253");
		Shows("texture SOUND-OFF-NORMAL-BTN");
		Assert.Equal(0, PlayerPrefs.GetInt("soundFlag"));
		Assert.True(AudioListener.pause);
		Do("tap 518 253");
		Shows("texture SOUND-ON-NORMAL-BTN");
		Assert.Equal(1, PlayerPrefs.GetInt("soundFlag"));
		Do(Back);
		Shows("label PAUSED-LABEL");
		Do(MainMenu);
		Shows("button \"Survival\"");
		// Leaving for the menu empties the instance list.
		Assert.Empty(GameControl.instances);
	}

	[Fact]
	public void Survival_counts_up_and_quits_through_its_dialog()
	{
		Play(1, 0);
		Lift();
		Do("hold " + Right + " 4.5", "wait 0.6");
		// With 4.5 s of crossing plus 0.6 s, the survival clock counts up and shows 5.
		Shows("label \" 5\"", "label \"Survived: 1\"");
		Assert.DoesNotContain("TreasureBoxScore", Engine.Look());
		// In survival, Main Menu from pause asks for confirmation instead of leaving at once.
		Do(Pause, MainMenu);
		Shows("label Game_Quit_Texture");
		Do(No);
		// No keeps the round going instead of ending on the survival game over screen.
		Assert.NotEqual(GameControl.Gamestates.survivalGameOverScreen, GameControl.buttonclicked);
		Do(Resume, "wait 0.1");
		Assert.True(Pedestrian);
		Do(Pause, MainMenu, Yes);
		Shows("label \"Maximum Pedestrian Survived :- 1\"", "label \"Pedestrian Survived :- 1\"");
		Assert.Equal(1, PlayerPrefs.GetInt("highestSurvivalScore"));
		// 1.5 s after Yes the GameControl object still exists, and by 2.1 s the menu is back.
		Do("wait 1.5");
		Assert.True(GameObject.Find("GameControl"));
		Do("wait 0.6");
		Shows("button \"Survival\"");
	}

	[Fact]
	public void Replay_from_pause_or_game_over_starts_the_round_again()
	{
		Play(1, 1);
		Lift();
		Do("hold " + Right + " 4.5", "wait 2");
		// A nonzero treasure score is set so that the replay is shown to clear it.
		GameControl.CURRENT_TREASUREBOX_SCORE = 3000;
		Do(Pause, Replay);
		Assert.Equal(0, Game.Score_reach);
		Assert.Equal(1, Count("Player(Clone)"));
		Assert.Equal(1, Count("F_Player(Clone)"));
		Assert.Equal(-6.5f, Pedestrian.transform.position.x);
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("LeftSideCars").Length);
		Assert.Equal(0, GameControl.CURRENT_TREASUREBOX_SCORE);
		Assert.Equal(3, Count("RabbitHoleOne") + Count("RabbitHoleTwo") + Count("RabbitHoleThree"));
		Shows("label \" 60\"");
		Cross(4);
		Assert.Equal(5, Count("Player(Clone)"));
		// Four crossings take about 20 s, so 41.5 s more passes the minute and reaches game over
		// with a best of 4.
		Do("wait 41.5");
		Shows("label \"Maximum Pedestrian Survived :- 4\"");
		Do(GameOverReplay, "wait 1.5");
		// 1.5 s into the replayed round the timer reads 58 and Survived is back to 0.
		Shows("label \" 58\"", "label \"Survived: 0\"");
		Assert.Equal(1, Count("Player(Clone)"));
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("RightSideCars").Length);
		// A full minute with no crossing leaves the saved best at 4: the score of 0 does not lower
		// it.
		Do("wait 60");
		Assert.Equal(4, PlayerPrefs.GetInt("highestOneMinuteScore"));
	}

	[Fact]
	public void Obstacles_cross_and_come_again_in_their_lanes_with_the_level_sound()
	{
		foreach (int level in new int[] { 1, 2, 3 })
		{
			NewRun();
			Play(level, 1);
			float[] left = Lanes("LeftSideCars"), right = Lanes("RightSideCars");
			GameObject first = GameObject.FindGameObjectsWithTag("LeftSideCars")[0];
			// After 2 s the first left obstacle has moved from z 6.5 to between 0 and 1.
			Do("wait 2");
			Assert.InRange(first.transform.position.z, 0, 1);
			Do("wait 2.5");
			Assert.False(first);
			// By 4.5 s it is destroyed, and the lanes hold the same x values as at the start, so
			// new obstacles took the same lanes.
			Assert.Equal(left, Lanes("LeftSideCars"));
			Assert.Equal(right, Lanes("RightSideCars"));
			Assert.All(GameObject.FindGameObjectsWithTag("RightSideCars"), o => Assert.True(o.transform.position.z < -5.5f));
			string sound = level == 1 ? "carPassingBy" : level == 2 ? "snowObstacleAudio" : "desertObstacleAudio0";
			Shows("CarSound (0, 0, 0) plays " + sound);
		}
	}
}
