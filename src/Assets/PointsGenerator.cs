using System;
using UnityEngine;

[Serializable]
public class PointsGenerator : MonoBehaviour
{

	public float delay;
	public Rigidbody point;
	
	public int numberOfPoints;
	public int maxPoints;

	void Start()
	{

		//Setting max values and delay based on level
		if (Application.loadedLevel == 1)
		{
			// Scenes 1 to 3 are the game levels; any other scene keeps the inspector values.
			maxPoints = 2;
			delay = 10;
		}
		else if (Application.loadedLevel == 2)
		{
			maxPoints = 2;
			delay = 8;
		}
		else if (Application.loadedLevel == 3)
		{
			maxPoints = 2;
			delay = 10;
		}

		numberOfPoints = 0;

		// The first point spawns after one full delay, then one every delay seconds.
		InvokeRepeating ("generatePoints", delay, delay);

	}

	void Update()
	{
		
		//Counting current points on screen
		numberOfPoints = GameObject.FindGameObjectsWithTag ("points").Length;

	}

	void generatePoints()
	{

		//Keep generation of new points if their number on the screen is less than the maximum wanted on the screen
		if (numberOfPoints < maxPoints)
		{

			//Generate a new point
			Rigidbody instance;
			
			instance = Instantiate (point, transform.position, transform.rotation) as Rigidbody;
		
			// The int overload excludes the max, so x is only -1 or 0.
			int randomX = UnityEngine.Random.Range (-1, 1);
			Vector3 position = instance.gameObject.transform.position;
			position.x = randomX;
			instance.gameObject.transform.position = position;
			
			float newY;
			newY = 6.5f;
			position = instance.gameObject.transform.position;
			position.y = newY;
			instance.gameObject.transform.position = position;
		}


	}
}
