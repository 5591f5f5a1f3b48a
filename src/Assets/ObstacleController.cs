using System;
using UnityEngine;

[Serializable]
public class ObstacleController : MonoBehaviour
{

	public Material[] materials;

	void Start()
	{

		this.renderer.material = materials[0];

	}
	
	void Update()
	{

	}

	void OnBecameInvisible()
	{

		// A dodged obstacle that leaves view adds the level number to the score: 1, 2 or 3.
		PlayerController.score += PlayerController.level;

		Destroy (gameObject);

	}

	void OnCollisionEnter(Collision collisionObject)
	{

		//Destroy obstacle and hit player if collision with player
		if (collisionObject.gameObject.tag == "body")
		{

			// Destroy takes effect at the end of the frame, so the hit below still runs.
			Destroy (gameObject);

			PlayerController pc = (PlayerController) GameObject.FindGameObjectWithTag ("player")
				.GetComponent (typeof(PlayerController));
			
			pc.Hit ();
			
		}

		//Change color of obstacle if hit by bullet
		else if (collisionObject.gameObject.tag == "bullet")
		{
			// Material 1 marks an obstacle struck by a bullet.
			this.renderer.material = materials[1];
		
		}
	}

	//Bug in Unity: Materials assigned in the inspector disregard to their assigned
	//alpha values. Thus to change the alpha value, the function changes the shader from
	//diffuse opaque to diffuse transparent.
	public static void changeMaterials()
	{
		
		//collecting all game objects
		UnityEngine.Object[] colObjects = FindObjectsOfType(typeof(Rigidbody));
		
		//looping through all game objects and changing the material to diffuse transparent
		//since material properties are shared among all game objects
		foreach (Rigidbody colObject in colObjects)
		{
			
			colObject.renderer.material = colObject.renderer.materials[2];

		}
	
	}

}
