/*
 * Counts entries into Finish-tagged triggers, shows the count, and once it equals pos.totalLap
 * saves the outcome by this object's own tag: Player sets Success, Player1 sets failed.
 */
using UnityEngine;
using UnityEngine.UI;
public class LapHandling : MonoBehaviour {
	public int ClearLaps;
	public Text clearLapText ;
	public finishLineScript pos;
	// Use this for initialization
	void Start () {
		// Both flags are cleared at start so only a finish in this scene sets them.
		PlayerPrefs.SetInt ("Success", 0);
		PlayerPrefs.SetInt ("failed", 0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTriggerEnter(Collider coll){

		if (coll.gameObject.tag == "Finish") {
			ClearLaps = ClearLaps+1;
			clearLapText.text = ClearLaps.ToString ();
			if (pos.totalLap == ClearLaps) {
					print("colliding object tag is " +gameObject.tag);
					if( gameObject.tag == "Player"){
						print("success");
						PlayerPrefs.SetInt ("Success", 1);
					}else if (gameObject.tag == "Player1") {
						print("failed");
					PlayerPrefs.SetInt ("failed", 1);
					}
			}

			}
	}
}
