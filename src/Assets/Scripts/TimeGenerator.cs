/*
 * Spawns copies of the time prefab above the play area every few seconds, capping how many exist
 * at once. Start picks the interval and cap from the loaded scene index and starts the repeating
 * generateTimes call; Update recounts objects tagged "time" each frame, and generateTimes spawns
 * only while that count is below maxTimes.
 */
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
        // Scenes other than 1 to 3 keep the inspector values for maxTimes and delay.
        if (Application.loadedLevel == 1)
        {
            this.maxTimes = 2;
            this.delay = 10;
        }
        else if (Application.loadedLevel == 2)
        {
            this.maxTimes = 2;
            this.delay = 8;
        }
        else if (Application.loadedLevel == 3)
        {
            this.maxTimes = 2;
            this.delay = 10;
        }
        this.numberOfTimes = 0;
        this.InvokeRepeating("generateTimes", this.delay, this.delay);
    }

    
    public virtual void Update()
    {
        // Counting by tag means a destroyed copy frees a slot for the next spawn.
        this.numberOfTimes = GameObject.FindGameObjectsWithTag("time").Length;
    }

    
    public virtual void generateTimes()
    {
        if (this.numberOfTimes < this.maxTimes)
        {
            Rigidbody clone = (Rigidbody)Instantiate(this.time, this.transform.position, this.transform.rotation);
            // Each copy gets a random x between 2 and 6.5 and a fixed y of 6.5, while z stays the
            // spawner's.
            float rand = UnityEngine.Random.Range(2f, 6.5f);
            Vector3 position = clone.gameObject.transform.position;
            position.x = rand;
            clone.gameObject.transform.position = position;
            float tempY = 6.5f;
            position = clone.gameObject.transform.position;
            position.y = tempY;
            clone.gameObject.transform.position = position;
        }
    }
}
