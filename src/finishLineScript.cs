using UnityEngine;

public class finishLineScript : MonoBehaviour {
    public int position;
    /// <summary>
    /// Two laps by default. A value set in the Inspector overrides it.
    /// </summary>
    public int totalLap = 2;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
