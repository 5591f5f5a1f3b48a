/*
 * Sets the background material once at start, chosen by the static PlayerController.level.
 */
using System;
using UnityEngine;

[Serializable]
public class BackgroundController : MonoBehaviour
{

    public Material[] materials;

    void Start()
    {

        // Levels 1 to 3 take materials 0 to 2, and any other level keeps the current material.
        if (PlayerController.level == 1)
            this.renderer.material = materials[0];
        else if (PlayerController.level == 2)
            this.renderer.material = materials[1];
        else if (PlayerController.level == 3)
            this.renderer.material = materials[2];


    }

    void Update()
    {

    }
}
