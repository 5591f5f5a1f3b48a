using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// score and level are static so obstacles and generators can read them and they outlive scene
/// loads.
/// </summary>
[Serializable]
public class PlayerController : MonoBehaviour
{

	float marginLeft;
	float marginRight;
	float playerX;
	float playerWidth;

	public int moveSpeed;

	
	int lives;

	[NonSerialized]
	public static int score;

	bool timeIsUp;
	public bool gameOver;

	public bool gameFinished;

	bool isMute = false;
	//Add the background music to inspector
	public GameObject backgroundMusic;

	//Add materials to inspector
	public Material[] materials;

	[NonSerialized]
	public static int level;
	
	int highestScore;
	String player;

	int nextLevel;

	[NonSerialized]
	public static UnityScript.Lang.Array arrayNames = new UnityScript.Lang.Array();
	[NonSerialized]
	public static UnityScript.Lang.Array arrayScores = new UnityScript.Lang.Array();

	void Start()
	{

		//Each time player starts game at first level
		
		//Restore lives and score
		lives = 3;
		// Levels 2 and 3 overwrite this below with the score carried in "Score".
		score = 0;

		//Unpause game in case isn't
		Time.timeScale = 1;

		//Initilalize background music
		Instantiate (backgroundMusic);
		backgroundMusic.audio.volume = 1;

		//Setting player color to green
		GameObject.FindGameObjectWithTag ("body").renderer.material = materials[0];

		//Calling player position at launch to store screen margins
		marginLeft = -6.75f;
		// Movement bounds in world units, enforced by the clamp in Update.
		marginRight = 6.75f;
        
		playerWidth = GameObject.FindGameObjectWithTag ("body").renderer.bounds.size.x;

		//Getting current level of game
		level = Application.loadedLevel;

		//Initiating high score variable
		highestScore = 0;

		//Setting player name from menu selection
		player = PlayerPrefs.GetString ("Player");
		
		//Initializing game state parameters
		gameOver = false;
		gameFinished = false;

		//Calling function to fill array of scores and player names from memory
		GetScores ();

		//If player hasn't finished the game at all, highscore is set to be current one
		if (level == 1)
		{
			
			//Checking if a record with the player name exists locally
			//Setting the highscore variable if so
			int position = HighScores.Contains (arrayNames, player);
			// On level 1, this name's best stored score goes to "HighestScore" so later levels can
			// show it.
			if ( position > -1)
			{
				highestScore = UnityBuiltins.parseInt (arrayScores[position].ToString ());
				PlayerPrefs.SetInt("HighestScore", highestScore);
			}

		}

		//If player has finished at least a level, highscore and score become variables
		//and their values carry from previous level.
		else
		{

			// "Score" is written when the previous level ends; it is missing only if none has
			// ended yet.
			if (PlayerPrefs.HasKey ("Score"))
				score = PlayerPrefs.GetInt ("Score");
			else
				score = 0;

			if (PlayerPrefs.HasKey ("HighestScore"))
				highestScore = PlayerPrefs.GetInt ("HighestScore");
			else
				highestScore = 0;

		}
		

	}

	//calling function to fill scores array and player names array
	public static void GetScores()
	{
		
		arrayScores = HighScores.GetScores ("scores", "players", arrayScores, arrayNames);
		
		arrayNames = HighScores.GetNames ("scores", "players", arrayScores, arrayNames);
		
	}

	void Update()
	{

		//Player moving right or left
		float distance = Time.deltaTime * moveSpeed;

		// When both keys are held, D wins.
		if (Input.GetKey (KeyCode.D))
			transform.Translate (Vector3.right * distance);

		else if (Input.GetKey (KeyCode.A))
			transform.Translate (Vector3.left * distance);

		//Return to main menu if Esc pressed
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			
			// LoadLevel finishes at the end of the frame, so the lines below still run on this
			// scene.
			Time.timeScale = 0;
			Application.LoadLevel (0);
			gameOver = true;
			//Destroying background music
			Destroy(GameObject.FindGameObjectWithTag("backgroundmusic"));
		
		}

		//Muting background music if m pressed
		if (Input.GetKeyDown (KeyCode.M))
		{
			isMute = !isMute;
		}

		//Unmuting game music
		if (Time.timeScale != 0) {
		
			// Volume is reapplied every frame while time runs, so the mute toggle holds
			// continuously.
			if (isMute)
				GameObject.FindGameObjectWithTag ("backgroundmusic").audio.volume = 0;
			else
				GameObject.FindGameObjectWithTag ("backgroundmusic").audio.volume = 1;
		
		}

		//Setting borders for player movement
		playerX = transform.position.x;

		// Runs after movement so the player never ends a frame beyond ±6.75.
		if (playerX <= marginLeft)
		{
			Vector3 position = transform.position;
			position.x = marginLeft;
			transform.position = position;
		}
			
		if (playerX >= marginRight)
		{
			Vector3 position = transform.position;
			position.x = marginRight;
			transform.position = position;
		}

		//Changing player material while shooting, near margins,
		//or back to the default otherwise.
		if (Input.GetKey (KeyCode.Space))
			GameObject.FindGameObjectWithTag ("body").renderer.material = materials[2];

		else if (playerX <= marginLeft + 1)
			GameObject.FindGameObjectWithTag ("body").renderer.material = materials[1];

		else if (playerX >= marginRight - 1)
			GameObject.FindGameObjectWithTag ("body").renderer.material = materials[1];
		
		else
			GameObject.FindGameObjectWithTag ("body").renderer.material = materials[0];

		//If game over
		if (gameOver)
		{

			//Saving current score before going to new levels/ main menu
			PlayerPrefs.SetInt ("Score", score);

			//If game is the first level
			if (level == 1)
			{
				// Level 1 leads to 2, 2 leads to 3, and 3 leads to scene 0, marking the game
				// finished.
				nextLevel = 2;
			}

			//If level is the second level
			else if (level == 2)
			{
				nextLevel = 3;
			}

			//If player has successfully made it to third level
			else if (level == 3)
			{
				// Only finishing level 3 saves the high score. This block repeats every frame
				// until Space; repeats leave the record as is, since a name's score only changes
				// when higher.
				gameFinished = true;
				nextLevel = 0;
			}

			//Update if game is finished
			if(gameFinished)
			{

				//saving scores after the game ends and the game is considered finished
				HighScores.SaveScores("scores", "players", arrayScores, arrayNames, score, player);
				
				//refreshing array of scores and player names from memory
				GetScores();

			}

			//Load next level
			LoadNextLevel(nextLevel);

		}

		//If player's lives get less than zero or time is up then game ends
		if ((lives <= 0) || timeIsUp)
			GameOver ();
		
	}

	void OnGUI()
	{

		//Getting screen x-coordinates with different calibration
		float centerX;
		float scoreX;
		float livesX;
		float nameX;
		float highscoreX;
		float screenY;

		//Calibrated x positions for gui labels
		centerX = Camera.main.WorldToScreenPoint (new Vector3 (0, 0, 0)).x;
		// Fixed world x positions place each label, so the HUD follows the camera at any
		// resolution.
		scoreX = Camera.main.WorldToScreenPoint (new Vector3 (-7.4f, 0, 0)).x;
		livesX = Camera.main.WorldToScreenPoint (new Vector3 (-5, 0, 0)).x;
		nameX = Camera.main.WorldToScreenPoint (new Vector3 (-1, 0, 0)).x;
		highscoreX = Camera.main.WorldToScreenPoint (new Vector3 (4.5f, 0, 0)).x;
		screenY = Camera.main.WorldToScreenPoint (new Vector3 (0, 0, 0)).y;

		//Current level
		level = Application.loadedLevel;

		//displaying current score, current level, current highscore and player name
		GUI.Label (new Rect (scoreX, 10, 100, 50), "Score:" + score);
		GUI.Label (new Rect (nameX, 10, 100, 50), player);
		GUI.Label (new Rect (highscoreX, 10, 100, 50), "Highscore:" + highestScore);
		GUI.Label (new Rect (scoreX, 30, 100, 50), "Lvl:" + level);


		// Hit has no floor, so lives can drop below zero; anything up to 1 is shown in red.
		if (lives <= 0)
		{

			//Displaying color-coded lives with red for lives less than or equal to 1
			GUI.color = Color.red;

			//Displaying lives
			GUI.Label (new Rect (livesX, 10, 100, 50), "Lives:" + lives);

		}

		if (lives == 1)
		{
			
			//Displaying color-coded lives with red for lives less than or equal to 1
			GUI.color = Color.red;
			
			//Displaying lives
			GUI.Label (new Rect (livesX, 10, 100, 50), "Lives:" + lives);
			
		}

		else if (lives == 2)
		{
			
			//Displaying color-coded lives with yellow for lives = 2
			GUI.color = Color.yellow;
			
			//Displaying lives
			GUI.Label (new Rect (livesX, 10, 100, 50), "Lives:" + lives);
			
		}

		else if (lives == 3)
		{
		
			//Displaying color-coded lives with green for lives greater or equal to 3
			GUI.color = Color.green;
			
			//Displaying lives
			GUI.Label (new Rect (livesX, 10, 100, 50), "Lives:" + lives);
		
		}

		else if (lives > 3)
		{
			
			//Displaying color-coded lives with blue for lives greater than 3
			GUI.color = Color.blue;
			
			//Displaying lives
			GUI.Label (new Rect (livesX, 10, 100, 50), "Lives:" + lives);
			
		}

		//Prompt to go back or to the next level if game ends
		if ((lives <= 0) || timeIsUp)
		{

			// GUI.color stays set for every later label in this OnGUI call.
			GUI.color = Color.red;
			
			// nextLevel is 0 only after level 3 ends, so this prompt points to the main menu.
			if (nextLevel != 0)
				GUI.Label (new Rect (centerX - 100, 
				                     screenY, 
				                     300, 
				                     50), 
				           "Level Over. Press space for next level");
			else if (nextLevel == 0)
				GUI.Label (new Rect (centerX - 120, 
				                     screenY, 
				                     300, 
				                     50), 
				           "Game Over. Press space for main menu");

		}
	}

	//When player is hit he looses 1 life
	public void Hit()
	{

		lives--;
		
	}

	//When player shoots a point 1 is added to score
	public void IncreaseScore()
	{

		score++;

	}

	//When player collects special point 25 is added to score
	public void IncreasePoints25()
	{
		
		score += 25;
		
	}

	//game ends if time is up
	public void TimeIsUp()
	{

		timeIsUp = true;

	}

	//When player collects a health point he gains 1 life
	public void IncreaseHealth()
	{
		
		lives++;
		
	}

	/// <summary>
	/// Called every frame once lives reach 0 or time is up. A timeScale of 0 makes deltaTime zero,
	/// which stops movement, while Update keeps polling Space.
	/// </summary>
	public void GameOver()
	{

		Time.timeScale = 0;
		gameOver = true;
		
		//Destroy background music
		Destroy(GameObject.FindGameObjectWithTag("backgroundmusic"));
			
	}

	//function to move to consecutive level if space is pressed
	public void LoadNextLevel(int nextLevel)
	{

		// Polled every frame while gameOver, so Space pressed on any later frame loads the level.
		if(Input.GetKey(KeyCode.Space))
			Application.LoadLevel(nextLevel);

	}
}
