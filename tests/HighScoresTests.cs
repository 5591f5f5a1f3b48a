using System.IO;
using UnityEngine;
using Xunit;

//The engine is static, so the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HighScoresTests
{
	//Each test starts from empty PlayerPrefs, as a new game does
	public HighScoresTests()
	{
		File.Delete("PlayerPrefs.txt");
		PlayerPrefs.Load();
		PlayerController.arrayScores = new UnityScript.Lang.Array();
		PlayerController.arrayNames = new UnityScript.Lang.Array();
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
}
