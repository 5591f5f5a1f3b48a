using System;
using UnityEngine;

[Serializable]
public class MenuController : MonoBehaviour
{

	public GUISkin theme;
	private string player;

	void OnGUI()
	{
		//Setting GUI skin
		GUI.skin = theme;

		//Current screen dimensions in screen units
		float screenX;
		float screenY;
		
		// The world origin's screen position anchors the menu, so it stays centred at any
		// resolution.
		screenX = Camera.main.WorldToScreenPoint (new Vector3 (0, 0, 0)).x;
		screenY = Camera.main.WorldToScreenPoint (new Vector3 (0, 0, 0)).y;
		
		int tempHeight = Screen.height;

		//Displaying GUI
		GUI.Label (new Rect (screenX - 100, screenY - (tempHeight / 4), 200, 50), "Obstacle!");
		// Input is capped at 10 characters; player keeps the text between OnGUI calls.
		player = GUI.TextField (new Rect(screenX - 50, screenY, 100, 20), player, 10);

		//Load first level and save player's name
		if (GUI.Button (new Rect (screenX - 50, screenY + (tempHeight / 10), 100, 50), "Play"))
		{

			// PlayerController reads this key on level start; an untouched field saves "Enter
			// name".
			PlayerPrefs.SetString("Player", player);
			// Scene 1 is the first level; the Highscores button loads scene 4.
			Application.LoadLevel (1);

		}

		//Load highscores page
		if (GUI.Button (new Rect (screenX - 60, screenY + (tempHeight / 5), 120, 50), "Highscores"))
			Application.LoadLevel (4);
	}

	//Initially inserting a pre-determined player name in the text field
	void Start()
	{

		player = "Enter name";

	}

	void Update()
	{

	}

}
