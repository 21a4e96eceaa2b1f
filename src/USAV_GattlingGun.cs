/*
 * Fixed gattling gun: it fires through the shared weapon logic on every physics step and spins rot
 * degrees about local z while triggered.
 */
using UnityEngine;

public class USAV_GattlingGun : USAV_Weapon
{
	Vector3 rot = new Vector3(0.0f,0.0f,10.0f);
	
	void Awake()
	{
		type = eCompType.GUN_GATTLING_S;
		getMuzzle();
	}
		
	// Use this for initialization
	void Start ()
	{
		getParentShip();
	}
	
	void FixedUpdate()
	{
		fire();
		
		if(triggered)
		{
			transform.Rotate(rot);
		}
	}
	
	override public void setAttributes(USAV_ComponentAttributes att)
	{
		base.setAttributes(att);
		USAV_GattlingGunAttributes att_gg = (USAV_GattlingGunAttributes)att;
		// Spin step in degrees per physics step.
		rot.z = att_gg.rot;
	}
}
