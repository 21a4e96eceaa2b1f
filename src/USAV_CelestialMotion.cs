using UnityEngine;

public class USAV_CelestialMotion : MonoBehaviour 
{
	public float speed = 0.1F;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Scaled by deltaTime, so the spin rate does not depend on frame rate.
		transform.Rotate(Vector3.up * speed * Time.deltaTime);
	}
}
