/*
 * Runs the level countdown and draws it on screen. Start records the start time and picks the
 * limit from PlayerController.level; Update recomputes the remaining seconds each frame, including
 * bonus from IncreaseTime, and calls TimeIsUp on the player when none remain.
 */
using System;
using UnityEngine;

[Serializable]
public class TimingScript : MonoBehaviour
{
    public float startTime;
    public int gameDuration;
    public int maxTime;
    public int timer;
    public bool increaseTimer;
    public int bonusTime;
    
    public virtual void Start()
    {
        this.startTime = Time.time;
        if (PlayerController.level == 1)
        {
            this.maxTime = 60;
        }
        else if (PlayerController.level == 2)
        {
            this.maxTime = 40;
        }
        else if (PlayerController.level == 3)
        {
            this.maxTime = 20;
        }
    }

    
    public virtual void Update()
    {
        this.gameDuration = (int)(Time.time - this.startTime);
        // Example: with a limit of 40 and 15.7 s elapsed, the truncated 15 gives 25, and one
        // IncreaseTime call makes it 55.
        this.timer = this.maxTime - this.gameDuration + this.bonusTime;
        // Once the timer reaches zero, TimeIsUp is called again on every later frame.
        if (timer <= 0)
        {
            PlayerController pc = (PlayerController)GameObject.FindGameObjectWithTag("player").GetComponent(typeof(PlayerController));
            pc.TimeIsUp();
        }
    }

    
    public virtual void OnGUI()
    {
        float screenCoordsText = Camera.main.WorldToScreenPoint(new Vector3(-3.2f, 0, 0)).x;
        // The label is drawn red at ten seconds or less.
        if (timer <= 10)
        {
            GUI.color = Color.red;
            GUI.Label(new Rect(screenCoordsText, 10, 100, 50), "Time:" + this.timer);
        }
        else
        {
            GUI.Label(new Rect(screenCoordsText, 10, 100, 50), "Time:" + this.timer);
        }
    }

    
    public virtual void IncreaseTime()
    {
        this.bonusTime = this.bonusTime + 30;
    }
}
