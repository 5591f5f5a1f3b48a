using System;
using UnityEngine;

[Serializable]
public class TimeGenerator : MonoBehaviour
{
    public float delay;
    public Rigidbody time;
    public int numberOfTimes;
    public int maxTimes;
    
    public virtual void Start()
    {
        if (Application.loadedLevel == 1)
        {
            this.maxTimes = 2;
            this.delay = (float)10;
        }
        else if (Application.loadedLevel == 2)
        {
            this.maxTimes = 2;
            this.delay = (float)8;
        }
        else if (Application.loadedLevel == 3)
        {
            this.maxTimes = 2;
            this.delay = (float)10;
        }
        this.numberOfTimes = 0;
        this.InvokeRepeating("generateTimes", this.delay, this.delay);
    }

    
    public virtual void Update()
    {
        this.numberOfTimes = GameObject.FindGameObjectsWithTag("time").Length;
    }

    
    public virtual void generateTimes()
    {
        if (this.numberOfTimes < this.maxTimes)
        {
            Rigidbody clone = default(Rigidbody);
            clone = (Rigidbody)UnityEngine.Object.Instantiate((UnityEngine.Object)this.time, this.transform.position, this.transform.rotation);
            float rand = UnityEngine.Random.Range((float)2, 6.5f);
            Vector3 position = clone.gameObject.transform.position;
            Vector3 tempPosition = position;
            float num;
            tempPosition.x = num = rand;
            Vector3 value;
            clone.gameObject.transform.position = value = tempPosition;
            float tempY = 6.5f;
            position = clone.gameObject.transform.position;
            float num2;
            position.y = num2 = tempY;
            Vector3 value2;
            clone.gameObject.transform.position = value2 = position;
        }
    }
}
