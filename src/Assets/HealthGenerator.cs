using System;
using UnityEngine;

[Serializable]
public class HealthGenerator : MonoBehaviour
{

	public float delay;
	public Rigidbody health;

	public int numberOfHealths;
	public int maxHealths;

	void Start()
	{

		// Scenes 1 to 3 are the game levels; any other scene keeps the inspector values.
		if (Application.loadedLevel == 1)
		{
			maxHealths = 2;
			delay = 10;
		}
		else if (Application.loadedLevel == 2)
		{
			maxHealths = 2;
			delay = 8;
		}
		else if (Application.loadedLevel == 3)
		{
			maxHealths = 2;
			delay = 10;
		}

		numberOfHealths = 0;

		// The first spawn comes after one full delay, then one every delay seconds.
		InvokeRepeating ("generateHealths", delay, delay);

	}

	void Update()
	{
	
		// Recounted every frame so generateHealths sees items already collected, shot away or
		// destroyed.
		numberOfHealths = GameObject.FindGameObjectsWithTag ("health").Length;

	}

	void generateHealths()
	{

		//Keep generation of new health items if their number on the screen is less than the maximum wanted on the screen
		if (numberOfHealths < maxHealths)
		{
	
			//Generate a new health item
			Rigidbody instance;
			
			instance = Instantiate (health, transform.position, transform.rotation) as Rigidbody;

			// The float overload of Random.Range includes both ends, so x lies in -6.5 to -2.
			float randomX = UnityEngine.Random.Range (-6.5f, -2);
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
