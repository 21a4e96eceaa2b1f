using UnityEngine;

public class USAV_LaserGun : USAV_Weapon {
	
	void Awake()
	{
		// getMuzzle runs in Awake so the muzzle exists before the first FixedUpdate.
		type = eCompType.GUN_LASER_S;
		getMuzzle();
	}
		
	// Use this for initialization
	void Start ()
	{
		getParentShip();
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		// fire only shoots while triggered, so calling it every step just runs the cooldown.
		fire();
	}
	
	override public void setAttributes(USAV_ComponentAttributes att)
	{
		base.setAttributes(att);
	}
}
