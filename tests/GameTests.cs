/*
 * Runs the game through Program.Build and Program.Run, the same path that Main takes, and checks
 * the printed screen or the saved PlayerPrefs. The engine and the score arrays are static, so the
 * constructor resets them before each test. At 50 frames a second, a "wait N" or "hold KEY N" of N
 * frames is N/50 seconds of game time.
 */
using System.IO;
using UnityEngine;
using Xunit;

//The engine is static, so the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Each of the game's jobs through the start's scenes and commands
public class GameTests
{
	//Each test starts the game on the menu from empty PlayerPrefs, as a new game does
	public GameTests()
	{
		// Deleted before Build, because Build's PlayerPrefs.Load reads this file. File.Delete does
		// nothing when the file is absent.
		File.Delete("PlayerPrefs.txt");
		// Static fields outlive each test instance, so scores from an earlier test would otherwise
		// carry over.
		PlayerController.arrayScores = new UnityScript.Lang.Array();
		PlayerController.arrayNames = new UnityScript.Lang.Array();
		HighscoresController.arrayScores = new UnityScript.Lang.Array();
		HighscoresController.arrayNames = new UnityScript.Lang.Array();
		// Seeds Random with 1, so the obstacles and pickups fall the same way in every test.
		Program.Build();
	}

	//The commands run as the start runs its input; the screen after the last
	static string Run(params string[] commands)
	{
		// Stays null when no command is given.
		string screen = null;

		foreach (string command in commands)
			screen = Program.Run(command);

		return screen;
	}

	//Saved PlayerPrefs, read as the game starts again
	static void Restart(params string[] prefs)
	{
		// Written before Build, so Build's PlayerPrefs.Load reads these key=value lines in place
		// of the empty state.
		File.WriteAllLines("PlayerPrefs.txt", prefs);
		Program.Build();
	}

	//As PlayerController saves the score at the end of level 3, then refreshes its arrays
	static void Save(int score, string player)
	{
		HighScores.SaveScores("scores", "players", PlayerController.arrayScores, PlayerController.arrayNames, score, player);
		PlayerController.GetScores();
	}

	[Fact]
	public void OneRecordForEachNameKeepsTheHigherScoreHighestFirstAcrossARestart()
	{
		PlayerController.GetScores();
		Save(50, "Bob");
		Save(30, "Ann");
		Save(20, "ann");
		// "ann" at 20 adds no record, because "Ann" already holds the higher 30.
		Assert.Equal("50*30", PlayerPrefs.GetString("scores"));
		Save(70, "ANN");

		// Load drops the values in memory and rereads the file, so the asserts below see only what
		// reached the disk.
		PlayerPrefs.Load();
		HighscoresController.GetScores();

		Assert.Equal("70*50", PlayerPrefs.GetString("scores"));
		Assert.Equal("Ann*Bob", PlayerPrefs.GetString("players"));
		Assert.Equal(new object[] { 70, "Ann", 50, "Bob" }, new[] { HighscoresController.arrayScores[0], HighscoresController.arrayNames[0], HighscoresController.arrayScores[1], HighscoresController.arrayNames[1] });
	}

	[Fact]
	public void MenuCutsTheNameToTenStoresItOnPlayAndOpensTheHighscores()
	{
		// The menu scene has no drawn objects, so the second line of the screen is empty and the
		// result ends in "\n".
		Assert.Equal("Obstacle! | Enter name | [Play] | [Highscores]\n", Run("wait 1"));
		// "Alexandra Smith" is cut to its first ten characters, "Alexandra " with a trailing
		// space.
		Assert.StartsWith("Obstacle! | Alexandra  | [Play]", Run("type Alexandra Smith"));
		// Play only asks for the level, which loads at the start of the next frame, so a wait is
		// needed to see it.
		Assert.StartsWith("Score:0 | Alexandra  |", Run("click Play", "wait 1"));
		Assert.Equal("Alexandra ", PlayerPrefs.GetString("Player"));
		Assert.StartsWith("Highscores", Run("hold Escape 1", "wait 1", "click Highscores", "wait 1"));
	}

	[Fact]
	public void HighscoresListTheSavedScoresHighestFirstAndEscapeGoesBack()
	{
		Restart("scores=30*70", "players=Ann*Bob");
		// Run writes each newline inside a text as a backslash and n; the last "\n" separates the
		// texts from an empty object list.
		Assert.Equal("Highscores | Bob\\nAnn\\n | 70\\n30\\n\n", Run("click Highscores", "wait 1"));
		Assert.StartsWith("Obstacle!", Run("hold Escape 1", "wait 1"));
	}

	[Fact]
	public void ControlsMoveWithinTheMarginsShowTheBodysMaterialMuteAndLeave()
	{
		Run("click Play");
		// The Body is the player's child at local (0, 0), so its position is the player's.
		Assert.Contains("Body (6.75, -4) margin", Run("hold D 100"));
		// Six frames move it 1.2, or 0.2 a frame, which is moveSpeed 10 times deltaTime 0.02.
		Assert.Contains("Body (5.55, -4) green", Run("hold A 6"));
		Assert.Contains("Body (5.55, -4) shooting", Run("hold Space 1"));
		Assert.Contains("volume 0", Run("hold M 1"));
		// The wait releases M first. GetKeyDown needs a key that was not held in the frame before.
		Assert.Contains("volume 1", Run("wait 1", "hold M 1"));
		Assert.StartsWith("Obstacle!", Run("hold Escape 1", "wait 1"));
	}

	[Fact]
	public void SpaceChargesTheForceUpToThreeAndFiresABulletThatRisesFallsAndIsGoneBelowTheScreen()
	{
		Run("click Play", "hold D 100");
		Assert.Contains("Force:3.00", Run("hold Space 200"));
		Assert.Contains("Bullet(Clone) (6.75, -2.9) bullet", Run("wait 1"));
		Assert.Contains("Bullet(Clone) (6.75, 21.9) bullet", Run("wait 50"));
		Assert.Contains("Bullet(Clone) (6.75, -5.43) bullet", Run("wait 257"));
		Assert.DoesNotContain("Bullet", Run("wait 1"));
	}

	//Obstacles fall at x -3, -4, then 0 onto the body
	[Fact]
	public void AnObstacleThatHitsTheBodyCostsALifeOneThatLeavesTheScreenScoresTheLevelCarriedIntoLevelTwo()
	{
		Assert.StartsWith("Score:1 | Enter name | Highscore:0 | Lvl:1 | Lives:3 (green)", Run("click Play", "wait 180"));
		string hit = Run("wait 90");
		Assert.StartsWith("Score:2 | Enter name | Highscore:0 | Lvl:1 | Lives:2 (yellow)", hit);
		Assert.DoesNotContain("Obstacle(Clone) (0,", hit);

		Assert.StartsWith("Score:56 |", Run("hold D 2740"));
		//Stopped at time up, nothing falls off the screen until Space loads level 2
		Assert.StartsWith("Score:56 | Enter name | Highscore:0 | Lvl:2", Run("wait 100", "hold Space 1", "wait 1"));
		Assert.StartsWith("Score:58 |", Run("wait 180"));
	}

	//At 10 s the points wait above the player at x 0, the health at x -6.37 and the time at x 3.12
	[Fact]
	public void PickupsShotFromBelowFallAndCaughtAddPointsALifeAndTime()
	{
		Run("click Play", "wait 400", "hold Space 100");
		Assert.StartsWith("Score:8 |", Run("wait 99"));
		Assert.StartsWith("Score:33 |", Run("wait 1"));

		Run("hold A 32", "hold Space 100");
		Assert.Contains("Lives:2 (yellow)", Run("wait 99"));
		Assert.Contains("Lives:3 (green)", Run("wait 1"));

		Run("hold D 48", "hold Space 100");
		Assert.EndsWith("Time:39", Run("wait 100").Split('\n')[0]);
		Assert.EndsWith("Time:69", Run("wait 1").Split('\n')[0]);
	}

	[Fact]
	public void ClockCountsDownTheLevelsTimeInRedFromTen()
	{
		// 2490 frames are 49.8 s of level 1's 60.
		Assert.EndsWith("Time:11", Run("click Play", "hold D 2490").Split('\n')[0]);
		Assert.EndsWith("Time:10 (red)", Run("hold D 20").Split('\n')[0]);
	}

	[Fact]
	public void TimeUpEndsEachLevelSpaceGoesOnAndTheEndOfLevelThreeSavesTheScore()
	{
		// 3010 frames are 60.2 s, just past level 1's 60 s.
		string over = Run("type Ann", "click Play", "hold D 3010");
		Assert.Contains("Level Over. Press space for next level (red)", over);
		Assert.DoesNotContain("Background Music", over);

		Assert.Contains("Lvl:2 | Lives:3 (green) | Force:0.00 | Time:40", Run("hold Space 1", "wait 1"));
		// 2010 frames are 40.2 s, past level 2's 40.
		Assert.Contains("Level Over. Press space for next level (red)", Run("hold D 2010"));
		Assert.Contains("Lvl:3 | Lives:3 (green) | Force:0.00 | Time:20", Run("hold Space 1", "wait 1"));
		// 1010 frames are 20.2 s, past level 3's 20.
		Assert.Contains("Game Over. Press space for main menu (red)", Run("hold D 1010"));

		Assert.StartsWith("Obstacle!", Run("hold Space 1", "wait 1"));
		Assert.StartsWith("Highscores | Ann\\n | 233\\n", Run("click Highscores", "wait 1"));
	}

	[Fact]
	public void LevelShowsScoreNameSavedBestLevelLivesAndItsBackground()
	{
		Restart("scores=70", "players=Ann");
		// The Player has no renderer or audio, so it isn't listed. Only the music's clone is
		// listed, because the prefab it was made from was taken out of the scene.
		Assert.Equal("Score:0 | ann | Highscore:70 | Lvl:1 | Lives:3 (green) | Force:0.00 | Time:60\n"
			+ "Body (0, -4) green | Background (0, 0) level 1 | Background Music(Clone) (0, 0) volume 1", Run("type ann", "click Play", "wait 1"));
	}
}
