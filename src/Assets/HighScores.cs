using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Scores and names are kept as parallel arrays matched by index, each stored as one "*"-joined
/// PlayerPrefs string.
/// </summary>
[Serializable]
public class HighScores : MonoBehaviour {

	[NonSerialized]
	public static string playerPrefScores;
	[NonSerialized]
	public static string playerPrefNames;
	[NonSerialized]
	public static string delimeter = "*";

	[NonSerialized]
	public static UnityScript.Lang.Array arrayScores;
	[NonSerialized]
	public static UnityScript.Lang.Array arrayNames;

	//Function to get the array contating scores
	public static UnityScript.Lang.Array GetScores(String playerPrefScores, String playerPrefNames, UnityScript.Lang.Array arrayScores, UnityScript.Lang.Array arrayNames)
	{
		
		// Returns the static field LoadScores filled; with no saved keys that is the array passed
		// in, unchanged.
		LoadScores(playerPrefScores, playerPrefNames, arrayScores, arrayNames);
		
		return HighScores.arrayScores;
		
	}

	//Function to get the array contating player names
	public static UnityScript.Lang.Array GetNames(String playerPrefScores, String playerPrefNames, UnityScript.Lang.Array arrayScores, UnityScript.Lang.Array arrayNames)
	{

		LoadScores(playerPrefScores, playerPrefNames, arrayScores, arrayNames);
		
		return HighScores.arrayNames;

	}

	//Load scores from memory
	public static bool LoadScores(String _playerPrefScores, String _playerPrefNames, UnityScript.Lang.Array _arrayScores, UnityScript.Lang.Array _arrayNames)
	{

		// The static fields are overwritten on every call, even when nothing is found in
		// PlayerPrefs.
		playerPrefScores = _playerPrefScores;
		playerPrefNames = _playerPrefNames;
		arrayScores = _arrayScores;
		arrayNames = _arrayNames;

		//Check for any highscore found
		if(PlayerPrefs.HasKey(playerPrefScores) && PlayerPrefs.HasKey(playerPrefNames))
		{

			//Load scores and names from PlayerPrefs
			string prefScores = PlayerPrefs.GetString(playerPrefScores);
			string prefNames = PlayerPrefs.GetString(playerPrefNames);

			//Fill scores and names array
			arrayScores = prefScores.Split(delimeter[0]);
			// Names pair with scores by index, so both strings must hold the same number of
			// entries.
			arrayNames = prefNames.Split(delimeter[0]);

			for(int j = 0; j < arrayScores.length; j++)
			{

				// Pieces come back as strings; parsing them to ints makes sorting and comparing
				// numeric.
				arrayScores[j] = UnityBuiltins.parseInt(arrayScores[j].ToString());

			}

			//Sorting scores and corresponding names in highest to lowest order
			BubbleSort(arrayScores, arrayNames);

			// Returns true only when both keys exist; the arrays are then sorted highest first.
			return true;
		}

		else
		{

		return false;

		}

	
	}

	//Save scores to memory
	public static void SaveScores(String _playerPrefScores, String _playerPrefNames, UnityScript.Lang.Array _arrayScores, UnityScript.Lang.Array _arrayNames, int newScore, string newName)
	{

			// Index of an existing record with the same name, or -1.
			int position;

			//Check if highscores have been saved before
			if (LoadScores (playerPrefScores, playerPrefNames, arrayScores, arrayNames))
			{

				//Check if a record with the player name already exists. If so, override the score.
				position = Contains(arrayNames, newName);

				// Contains ignores case, so "Bob" and "bob" share one record.
				if ( position > -1)
				{

					// A replayed name keeps its best score; a lower or equal score changes
					// nothing.
					if (UnityBuiltins.parseInt(arrayScores[position].ToString()) < newScore)
						arrayScores[position] = newScore;

				}

				//If not, register player and name as a new record
				else
				{

					arrayScores.Push(newScore);
						
					arrayNames.Push(newName);

				}

			}

			else
			{

				// First save: there is no stored record yet, so the entry is simply appended.
				arrayScores.Push(newScore);
				arrayNames.Push(newName);

			}

			//Sorting scores and corresponding names in highest to lowest order
			BubbleSort(arrayScores, arrayNames);

			//PlayerPref strings to save scores and player names
			String prefScore = String.Empty;
			String prefName = String.Empty;

			// Example: scores [30, 12] and names [Ann, Bo] become "30*12" and "Ann*Bo", with no
			// trailing delimiter.
			for (int i = 0; i < arrayScores.length; i++)
			{
			
				prefScore += arrayScores[i].ToString();		
				prefName += arrayNames[i].ToString();

				//adding a delimiter between scores for disassembly later
				if (i != arrayScores.length - 1)
				{
				 	prefScore += delimeter;
					prefName += delimeter;
				}
			}

			//Save highscores to persistent memory (registry/ plist)
			PlayerPrefs.SetString(playerPrefScores, prefScore);
			PlayerPrefs.SetString(playerPrefNames, prefName);
			// Writes to disk now instead of waiting for the application to quit.
			PlayerPrefs.Save();

	}

	/// <summary>
	/// Sorts descending and swaps both arrays together so each name stays with its score. Equal
	/// scores are never swapped, so their order is kept; [5, 9, 7] becomes [9, 7, 5].
	/// </summary>
	public static void BubbleSort(UnityScript.Lang.Array arrayInt, UnityScript.Lang.Array arrayString)
	{

		int length = arrayInt.length;
		
		for(int i = 0; i < length; i++)
		{
			for(int j = 0; j < length-1; j++)
			{
				//If two keys have equal priority, sorting becomes necessary
				//Swap current key with the next key in list
				if(UnityBuiltins.parseInt(arrayInt[j].ToString()) < UnityBuiltins.parseInt(arrayInt[j+1].ToString()))
				{
					
					//Getting current key
					var placeHolder = arrayInt[j+1];
					var placeHolderString = arrayString[j+1];
					
					//Moving key to higher position in queue
					arrayInt[j+1] = arrayInt[j];
					arrayString[j+1] = arrayString[j];
					
					//Swapping current key with (moved) key above
					arrayInt[j] = placeHolder;
					arrayString[j] = placeHolderString;
					
				}
				
			}
			
		}

	}

	/// <summary>
	/// Searches from the end, so it returns the last match, ignoring case; -1 when absent or empty.
	/// </summary>
	public static int Contains(UnityScript.Lang.Array array, string value)
	{		      
		for (int index = array.length - 1; index >= 0 ; index--)
		{
			if (String.Equals(array[index].ToString(), value, StringComparison.InvariantCultureIgnoreCase))
				return index;

		}

		return -1;
	}

}
