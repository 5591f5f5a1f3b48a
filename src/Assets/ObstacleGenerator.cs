using System;
using UnityEngine;

[Serializable]
public class ObstacleGenerator : MonoBehaviour
{
	public float delay;

	public Rigidbody obstacle;

	void generateObstacle()
	{

		//Generate a new obstacle
		Rigidbody instance;

		instance = Instantiate (obstacle, transform.position, transform.rotation) as Rigidbody;
		
		//Randomizing its x position
		int randomX = UnityEngine.Random.Range (-5, 6);
		Vector3 position = instance.gameObject.transform.position;
		position.x = randomX;
		instance.gameObject.transform.position = position;

		//Specifying its y position
		int newY;
		newY = 5;
		position = instance.gameObject.transform.position;
		position.y = newY;
		instance.gameObject.transform.position = position;

	}

	void Start()
	{
		//Based on level, the generation interval between two consecutive obstacles is changed
		if (PlayerController.level == 1)
			delay = 1;
		else if (PlayerController.level == 2)
			delay = 0.8f;
		else if (PlayerController.level == 3)
			delay = 0.6f;

		// The first obstacle comes after 2 seconds, then one every 1, 0.8 or 0.6 seconds for
		// levels 1 to 3. This reads PlayerController.level, which PlayerController.Start sets from
		// the loaded scene.
		InvokeRepeating ("generateObstacle", 2, delay);

	}
	
	void Update()
	{

	}
}
