/*
 * Slides the camera along local z with the Zoom axis while Freelook is held, and puts it back at
 * minimumZ when the button is released.
 */
using UnityEngine;

public class USAV_CameraZoom : MonoBehaviour {
	
	public float minimumZ=0f;
	public float sensitivityZ=0.01F;
	public float maximumZ=-5f;
	
	Vector3 v = new Vector3(0.0f,0.0f,0.0f);
	
	// Use this for initialization
	void Start () 
	{
		v.z = minimumZ;
		transform.localPosition = v;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetButton("Freelook")) {
			v += Vector3.forward * Input.GetAxis("Zoom") * sensitivityZ;
			clamp();
			
			transform.localPosition = v;
		}
		else if(Input.GetButtonUp("Freelook")) {
			v.z = minimumZ;
			transform.localPosition = v;			
		}
	}
	
	void clamp()
	{
		// minimumZ is the upper bound and maximumZ the lower: with 0 and -5, z 0.3 becomes 0 and
		// -6 becomes -5.
		v.z = (v.z>minimumZ) ? minimumZ : ((v.z<maximumZ) ? maximumZ : v.z);
	}
}
