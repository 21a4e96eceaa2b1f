using UnityEngine;


public class USAV_Fx : MonoBehaviour {
	
	private float curDuration;
	public float duration = 2.0f;

	// Use this for initialization
	void Start () {
		curDuration = 0;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		curDuration += Time.deltaTime;
		// Checked in FixedUpdate but accumulates Time.deltaTime, so the object is destroyed on the
		// first fixed step after duration seconds have elapsed.
		if (curDuration > duration){
			Destroy(gameObject);
		}
	}
}
