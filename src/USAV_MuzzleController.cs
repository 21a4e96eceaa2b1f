/*
 * Shows a muzzle flash for duration seconds. triggerMuzzle turns on the renderer and any light,
 * FixedUpdate spins the flash by rot each step, and then hides both.
 */
using UnityEngine;

public class USAV_MuzzleController : MonoBehaviour
{
	public float duration = 0.05f;
	public Vector3 rot = new Vector3(0,0,30); 

	private float trigger;

	void FixedUpdate ()
	{
		if (trigger > 0.0f) 
		{
			trigger -= Time.deltaTime;
			transform.Rotate(rot);
		}
		else
		{
			// Checking enabled first means the hide step runs once per flash rather than on every
			// step.
			if(renderer.enabled)
			{
				renderer.enabled = false;
				if(light!= null)
					light.enabled = false;
			}
		}
	}

	public void triggerMuzzle()
	{
		trigger = duration;
		renderer.enabled = true;
		if(light!= null)
			light.enabled = true;
	}
}
