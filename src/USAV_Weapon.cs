/*
 * Base for guns: subclasses call fire on every physics step, and fire counts down a cooldown and,
 * while triggered, spawns a bullet ahead of the muzzle, plays the sound and then waits period
 * seconds.
 */
using UnityEngine;

public class USAV_Weapon : USAV_Component 
{
	protected float canFire = 0.0f;
	protected USAV_MuzzleController muzzle;
	public GameObject bullet;
	public bool triggered = false;
	public float bulletOffset = 0.5f;
	public float period = 0.1f;
	
	protected void getMuzzle()
	{
		muzzle = transform.GetComponentInChildren<USAV_MuzzleController>();
	}
	
	public void trigger()
	{
		triggered = true;
	}
	
	public void untrigger()
	{
		triggered = false;
	}
	
	virtual protected void fire()
	{
		// The cooldown counts down only while positive; with period 0.1 and 0.02 s steps that is
		// about one shot every five steps.
		if(canFire > 0) canFire-=Time.deltaTime;
		
		if(triggered && canFire<=0)
		{
			if(muzzle!=null)
			{
				muzzle.triggerMuzzle();
				// The bullet spawns bulletOffset units ahead of the muzzle along its facing
				// direction.
				Instantiate(bullet,muzzle.transform.position+bulletOffset*muzzle.transform.forward,muzzle.transform.rotation);
			}
			if(audio!=null)
			{
				audio.Play();
			}
			// The cooldown restarts even without a muzzle, so timing stays the same.
			canFire = period;
		}
	}
	
	override public void setAttributes(USAV_ComponentAttributes att)
	{
		base.setAttributes(att);
		USAV_WeaponAttributes att_w = (USAV_WeaponAttributes) att;
		period = att_w.period;
	}
	
}
