using System;
using UnityEngine;

[Serializable]
public class MuzzleController : MonoBehaviour
{

	public Rigidbody bullet;
	
	private float amountOfForce;

	void Start()
	{

		amountOfForce = 0;

	}

	void Update()
	{

		//Increase bullet force if 'bullet shot' btn pressed
		if (Input.GetKey (KeyCode.Space))
		{
			
			// Charge grows by elapsed seconds while Space is held. One frame can push it just past
			// 3, and the next frame clamps it back.
			if (amountOfForce <= 3)
				amountOfForce += Time.deltaTime;
			
			else
				amountOfForce = 3;
			
		}
		
		//Up to a max force of '3', the bullet is inistanted and shot with the force applied
		else if (Time.timeScale != 0 && Input.GetKeyUp (KeyCode.Space))
		{

			// Not fired while paused. The charge is not cleared here; the final else resets it on
			// the next frame.
			Rigidbody instance;
			
			instance = Instantiate (bullet, transform.position, transform.rotation) as Rigidbody;
			
			// Force is charge times 500, so a full charge of 3 gives 1500.
			instance.AddRelativeForce (Vector3.up * (amountOfForce * 500));
			
		}
		
		else
			amountOfForce = 0;

	}

	void OnGUI()
	{

		//Finding current x screen position with deltaX multiplier = 2
		float screenX;
		
		// A world x of 2 is mapped to the screen so the label follows the camera view.
		screenX = Camera.main.WorldToScreenPoint (new Vector3 (2f, 0, 0)).x;

		//displaying bullet force
		GUI.Label (new Rect (screenX, 10, 100, 50), "Force:" + amountOfForce.ToString("f2"));
		
	}

}
