/*
 * Counts laps each time a Player-tagged collider enters this trigger, shows the count, and
 * disables the RCCCamera's RCC_Camera component on the lap equal to totalLaps.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinishLine : MonoBehaviour {

    public Text lapCompleted;
    int lap;
    public int totalLaps;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnTriggerEnter(Collider col)
    {
		if(col.gameObject.tag == "Player")
	        {
			    lap++;
            	lapCompleted.text= lap.ToString();
                if (lap == totalLaps)
                {
                	GameObject.Find("RCCCamera").GetComponent<RCC_Camera>().enabled =false;
        		}

			}
   
    }
}
