using System.IO;
using UnityEngine;
using Xunit;

//The engine is static, so the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Each job of ../shared/JOBS.md through the start's scenes and commands
public class GameTests
{
	//Each test starts the game on the menu from empty PlayerPrefs, as a new game does
	public GameTests()
	{
		File.Delete("PlayerPrefs.txt");
		PlayerController.arrayScores = new UnityScript.Lang.Array();
		PlayerController.arrayNames = new UnityScript.Lang.Array();
		HighscoresController.arrayScores = new UnityScript.Lang.Array();
		HighscoresController.arrayNames = new UnityScript.Lang.Array();
		Program.Build();
	}

	//The commands run as the start runs its input; the screen after the last
	static string Run(params string[] commands)
	{
		string screen = null;

		foreach (string command in commands)
			screen = Program.Run(command);

		return screen;
	}

	//Saved PlayerPrefs, read as the game starts again
	static void Restart(params string[] prefs)
	{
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
		Assert.Equal("50*30", PlayerPrefs.GetString("scores"));
		Save(70, "ANN");

		PlayerPrefs.Load();
		HighscoresController.GetScores();

		Assert.Equal("70*50", PlayerPrefs.GetString("scores"));
		Assert.Equal("Ann*Bob", PlayerPrefs.GetString("players"));
		Assert.Equal(new object[] { 70, "Ann", 50, "Bob" }, new[] { HighscoresController.arrayScores[0], HighscoresController.arrayNames[0], HighscoresController.arrayScores[1], HighscoresController.arrayNames[1] });
	}

	[Fact]
	public void MenuCutsTheNameToTenStoresItOnPlayAndOpensTheHighscores()
	{
		Assert.Equal("Obstacle! | Enter name | [Play] | [Highscores]\n", Run("wait 1"));
		Assert.StartsWith("Obstacle! | Alexandra  | [Play]", Run("type Alexandra Smith"));
		Assert.StartsWith("Score:0 | Alexandra  |", Run("click Play", "wait 1"));
		Assert.Equal("Alexandra ", PlayerPrefs.GetString("Player"));
		Assert.StartsWith("Highscores", Run("hold Escape 1", "wait 1", "click Highscores", "wait 1"));
	}

	[Fact]
	public void HighscoresListTheSavedScoresHighestFirstAndEscapeGoesBack()
	{
		Restart("scores=30*70", "players=Ann*Bob");
		Assert.Equal("Highscores | Bob\\nAnn\\n | 70\\n30\\n\n", Run("click Highscores", "wait 1"));
		Assert.StartsWith("Obstacle!", Run("hold Escape 1", "wait 1"));
	}

	[Fact]
	public void ControlsMoveWithinTheMarginsShowTheBodysMaterialMuteAndLeave()
	{
		Run("click Play");
		Assert.Contains("Body (6.75, -4) margin", Run("hold D 100"));
		Assert.Contains("Body (5.55, -4) green", Run("hold A 6"));
		Assert.Contains("Body (5.55, -4) shooting", Run("hold Space 1"));
		Assert.Contains("volume 0", Run("hold M 1"));
		Assert.Contains("volume 1", Run("wait 1", "hold M 1"));
		Assert.StartsWith("Obstacle!", Run("hold Escape 1", "wait 1"));
	}

	[Fact]
	public void ClockCountsDownTheLevelsTimeInRedFromTen()
	{
		Assert.EndsWith("Time:11", Run("click Play", "hold D 2490").Split('\n')[0]);
		Assert.EndsWith("Time:10 (red)", Run("hold D 20").Split('\n')[0]);
	}

	[Fact]
	public void TimeUpEndsEachLevelSpaceGoesOnAndTheEndOfLevelThreeSavesTheScore()
	{
		string over = Run("type Ann", "click Play", "hold D 3010");
		Assert.Contains("Level Over. Press space for next level (red)", over);
		Assert.DoesNotContain("Background Music", over);

		Assert.Contains("Lvl:2 | Lives:3 (green) | Force:0.00 | Time:40", Run("hold Space 1", "wait 1"));
		Assert.Contains("Level Over. Press space for next level (red)", Run("hold D 2010"));
		Assert.Contains("Lvl:3 | Lives:3 (green) | Force:0.00 | Time:20", Run("hold Space 1", "wait 1"));
		Assert.Contains("Game Over. Press space for main menu (red)", Run("hold D 1010"));

		Assert.StartsWith("Obstacle!", Run("hold Space 1", "wait 1"));
		Assert.StartsWith("Highscores | Ann\\n | 0\\n", Run("click Highscores", "wait 1"));
	}

	[Fact]
	public void LevelShowsScoreNameSavedBestLevelLivesAndItsBackground()
	{
		Restart("scores=70", "players=Ann");
		Assert.Equal("Score:0 | ann | Highscore:70 | Lvl:1 | Lives:3 (green) | Force:0.00 | Time:60\n"
			+ "Body (0, -4) green | Background (0, 0) level 1 | Background Music(Clone) (0, 0) volume 1", Run("type ann", "click Play", "wait 1"));
	}
}
