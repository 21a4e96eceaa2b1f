using UnityEngine;

public class USAV_WingLight : MonoBehaviour {

	public float duration; 
	
	private float lastTrigger;
	
	// Use this for initialization
	void Start () {
		// A random start phase staggers blinking between lights that share the same duration.
		lastTrigger = Random.value * duration;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(lastTrigger > duration){
			lastTrigger = 0;
			// The light toggles once every duration seconds, so a full on-off cycle takes twice
			// that.
			light.enabled = !light.enabled;
		}
		else {
			lastTrigger += Time.deltaTime;
		}
	}
}
