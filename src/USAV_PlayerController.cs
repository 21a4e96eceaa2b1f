/*
 * Feeds input axes and buttons to the USAV_Ship on the same object each frame and updates the
 * GUI's shield, health and speed readouts. Pressing Fire starts the weapons and releasing it stops
 * them, while Exit is passed on to the GUI.
 */
using UnityEngine;

public class USAV_PlayerController : MonoBehaviour
{

	private int shipSpeedScalar = 100;
	private USAV_Ship shipScript;
    private float maxShipShield;
    private float maxShipHP;
    private bool maxComputed = false;

	void Start ()
	{
		shipScript = transform.GetComponent<USAV_Ship> ();
	}

	void Update ()
	{
		if (shipScript != null) 
		{	
		
			shipScript.setRoll (Input.GetAxis ("Roll"));
			shipScript.setYaw (Input.GetAxis ("Yaw"));
			shipScript.setPitch (Input.GetAxis ("Pitch"));
			shipScript.setImpulse (Input.GetAxis ("Throttle"));

			if(Input.GetButtonDown("Fire"))
			{
				shipScript.fireWeapons();
			}
			else
				if(Input.GetButtonUp("Fire"))
			{
				shipScript.stopWeapons();
			}
			
		} 
		else
		{
			Debug.Log("Ship script is null");
		}

		if(Input.GetButtonDown("Exit"))
		{
			USAV_GUI.instance.escButtonPressed();
		}
	}

	void LateUpdate()
	{
		if (shipScript == null) return;
		// The shield and health read on the first LateUpdate become the maximums, so later values
		// show as percentages of them: for example, a shield of 30 out of 60 shows as 50.
		if(!maxComputed)
		{
			maxShipShield = shipScript.getShield();
			maxShipHP = shipScript.getHealth();
			maxComputed = true;
		}

		USAV_GUI.instance.setShield((int) (shipScript.getShield() / maxShipShield * 100.0f));
		USAV_GUI.instance.setHealth((int) (shipScript.getHealth() / maxShipHP * 100.0f));
		// Speed is scaled by 100 for display, so a speed of 0.45 shows as 45.
		USAV_GUI.instance.setSpeed((int)(shipScript.getSpeed() * shipSpeedScalar));
	}
}
