/*
 * Destroys a bullet once it reaches or passes the bottom edge of the main camera's view.
 */
using System;
using UnityEngine;

[Serializable]
public class BulletController : MonoBehaviour
{

	private float bulletY;
	private float marginBottom;

	void Start()
	{

	}

	void Update()
	{

		// Screen bottom in world units, recomputed each frame.
		marginBottom = Camera.main.ScreenToWorldPoint (new Vector3 (0, 0, 0)).y;

		bulletY = transform.position.y;

		//Destroying the bullet that has gone off-screen
		if (bulletY <= marginBottom)
			Destroy (gameObject);

	}
}
