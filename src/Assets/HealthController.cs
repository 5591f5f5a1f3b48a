using System;
using UnityEngine;

[Serializable]
public class HealthController : MonoBehaviour
{

	void Start()
	{

	}

	void Update()
	{

	}

	/// <summary>
	/// Bullets only knock the item loose; only touching the player's "body" grants a life.
	/// </summary>
	void OnCollisionEnter(Collision collisionObject)
	{

		//Collision with bullet
		if (collisionObject.gameObject.tag == "bullet")
		{

			Destroy (collisionObject.gameObject);
			//enabling gravity so the points fall down
			rigidbody.isKinematic = false;

		}

		//Collision with player
		else if (collisionObject.gameObject.tag == "body")
		{
			// The PlayerController sits on the object tagged "player", not on the "body" it
			// collided with.
			PlayerController pc = (PlayerController) GameObject.FindGameObjectWithTag ("player").GetComponent (typeof(PlayerController));
			
			pc.IncreaseHealth ();
			
			Destroy (gameObject);

		}

	}

	void OnBecameInvisible()
	{

		//destroy the point if it is not shot or collected and falls down off-screen
		Destroy (gameObject);

	}
}
