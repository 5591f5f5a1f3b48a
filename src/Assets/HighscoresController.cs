using System;
using UnityEngine;

[Serializable]
public class HighscoresController : MonoBehaviour
{

	[NonSerialized]
	public static UnityScript.Lang.Array arrayNames = new UnityScript.Lang.Array();
	[NonSerialized]
	public static UnityScript.Lang.Array arrayScores = new UnityScript.Lang.Array();


	public GUISkin theme;

	void OnGUI()
	{

		GUI.skin = theme;

		//Get current screen dimensions
		float screenX;
		float screenY;
		
		// The screen position of the world origin is used as the centre anchor for the layout.
		screenX = Camera.main.WorldToScreenPoint (new Vector3 (0, 0, 0)).x;
		screenY = Camera.main.WorldToScreenPoint (new Vector3 (0, 0, 0)).y;
		
		int tempHeight = Screen.height;
		int tempWidth = Screen.width;
		
		GUI.Box (new Rect (screenX - 100, screenY - tempHeight / 2.1f, 200, 50), "Highscores");
		
		// Concatenating onto null gives the text alone, so the first append needs no special case.
		string names = null;
		string scores = null;
		
		//Fill player scores and names string
		for (int i = 0; i < arrayScores.length; i++)
		{
		
			// One entry per line so the name and score labels line up row by row.
			names += arrayNames [i] + "\n";
			scores += arrayScores [i] + "\n";
			
		}
		
		//Display names and scores strings
		GUI.Label (new Rect (tempWidth / 8, screenY - tempHeight / 2.6f, 100, tempHeight - 50), names);
		GUI.Label (new Rect (tempWidth / 2.2f, screenY - tempHeight / 2.6f, 100, tempHeight - 50), scores);

	}

	void Start()
	{

		GetScores ();

	}

	void Update()
	{
	
		//Go back to main menu if Escape is pressed
		if (Input.GetKeyDown (KeyCode.Escape))
			Application.LoadLevel (0);
	}


	//calling function to fill array of scores and array of player names on main menu
	public static void GetScores()
	{
		
		// Both calls reload PlayerPrefs; the second receives the array the first returned.
		arrayScores = HighScores.GetScores("scores", "players", arrayScores, arrayNames);
		
		arrayNames = HighScores.GetNames("scores", "players", arrayScores, arrayNames);

	}

}
