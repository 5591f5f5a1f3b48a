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
        this.startTime = UnityEngine.Time.time;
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
        this.gameDuration = (int)(UnityEngine.Time.time - this.startTime);
        this.timer = this.maxTime - this.gameDuration + this.bonusTime;
        if (timer <= 0)
        {
            PlayerController SC = default(PlayerController);
            SC = (PlayerController)((GameObject)GameObject.FindGameObjectWithTag("player")).GetComponent(typeof(PlayerController));
            SC.TimeIsUp();
        }
    }

    
    public virtual void OnGUI()
    {
        float screenCoordsText = 0;
        screenCoordsText = Camera.main.WorldToScreenPoint(new Vector3(-3.2f, (float)0, (float)0)).x;
        if (timer <= 10)
        {
            GUI.color = UnityEngine.Color.red;
            GUI.Label(new Rect(screenCoordsText, (float)10, (float)100, (float)50), Boo.Lang.Runtime.RuntimeServices.op_Addition("Time:", this.timer));
        }
        else
        {
            GUI.Label(new Rect(screenCoordsText, (float)10, (float)100, (float)50), Boo.Lang.Runtime.RuntimeServices.op_Addition("Time:", this.timer));
        }
    }

    
    public virtual void IncreaseTime()
    {
        this.bonusTime = this.bonusTime + 30;
    }
}
