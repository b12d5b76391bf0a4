using UnityEngine;

public class stop : MonoBehaviour {
    public Animation Race_Animation_03;

	// Use this for initialization
	void Start () {
        // Waits 3 scaled seconds, the length of the race countdown, then starts the race
        // animation.
        Invoke("delay", 3f);
	}
	
	// Update is called once per frame
	void Update () {

	}

    void delay()
    {
       Race_Animation_03.Play();
        Time.timeScale = 1f;
    }
}
