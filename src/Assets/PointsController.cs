using System;
using UnityEngine;

[Serializable]
public class PointsController : MonoBehaviour
{

	void Start()
	{

	}

	void Update()
	{

	}

	/// <summary>
	/// Bullets only knock the point loose; touching the player's "body" adds 25 to the score.
	/// </summary>
	void OnCollisionEnter(Collision collisionObject)
	{

		//collision with bullet
		if (collisionObject.gameObject.tag == "bullet")
		{

			//Destroying bullet
			Destroy (collisionObject.gameObject);
			
			//Setting as non-kinematic to add force to point
			rigidbody.isKinematic = false;
			
		}

		//Collision with player
		else if (collisionObject.gameObject.tag == "body")
		{

			// The PlayerController sits on the object tagged "player", not on the "body" it
			// collided with.
			PlayerController pc = (PlayerController) GameObject.FindGameObjectWithTag ("player")
				.GetComponent (typeof(PlayerController));

			pc.IncreasePoints25 ();

			Destroy (gameObject);

		}

	}

	void OnBecameInvisible()
	{

		//destroy the point if it is not shot or collected and falls down off-screen
		Destroy (gameObject);

	}
}
