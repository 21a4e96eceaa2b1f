/*
 * Hull component that owns a ship's parts and its rigidbody. It gathers its engines, weapons,
 * shields and comms in Start and fans control calls out to the active ones; it also turns pitch,
 * yaw and roll inputs into torque on every physics step. Damage drains the shields first, then hp,
 * and at zero hp the ship tears itself down. getTurretTarget lets enemy turrets choose which part
 * to aim at.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class USAV_Ship : USAV_Component 
{
	public USAV_Engine[] engines;
	protected USAV_Weapon[] weapons;
	protected USAV_Shield[] shields;
	protected USAV_Comm[] comms;
	
	public eShipType shipType;
	
	GameObject playerCam;
	USAV_Track track;
	USAV_PlayerController playerController;
	public eShipSide shipSide;
	
	/// <summary>
	/// Each torque vector packs min in x, the current value in y and max in z.
	/// </summary>
	protected Vector3 torqueX = new Vector3(-2.0f,0.0f,2.0f);
	protected Vector3 torqueY = new Vector3(-2.0f,0.0f,2.0f);
	protected Vector3 torqueZ = new Vector3(-2.0f,0.0f,2.0f);
	
	public Vector3 cameraLocation = new Vector3(0.0f,0.0f,0.0f);

	public Transform getTurretTarget()
	{
		float sh_p = getShield();
		List<USAV_Component> viableTargets = new List<USAV_Component>();
		// Shields are targeted only while the active pools together exceed 100.
		if(sh_p>100.0f) //if shield is active
		{
			foreach(USAV_Shield sh in shields)
			{
				if(sh.state != eCompState.DESTROYED)
				{
					viableTargets.Add(sh);	
				}
			}
		}
		
		// When there are no shield targets, weapons, engines and comms that are not destroyed all
		// become candidates.
		if(viableTargets.Count==0) //if theres nothing in the shield list add other components
		{
			foreach(USAV_Weapon weapon in weapons)
			{
				if(weapon.state != eCompState.DESTROYED)
				{
					viableTargets.Add(weapon);	
				}
			}
			foreach(USAV_Engine engine in engines)
			{
				if(engine.state != eCompState.DESTROYED)
				{
					viableTargets.Add(engine);
				}
			}
			foreach(USAV_Comm comm in comms)
			{
				if(comm.state != eCompState.DESTROYED)
				{
					viableTargets.Add(comm);
				}
			}
		}
				
		if(viableTargets.Count>0)
		{
			// Random.value can be 1.0, so the index is held to the last part.
			return viableTargets[Math.Min((int)(UnityEngine.Random.value * viableTargets.Count), viableTargets.Count-1)].transform;
		}
      		
		// The hull itself is the fallback when no part is left.
		return transform;
	}
	
	public void setCamera(GameObject cam)
	{
		playerCam = cam;
	}
	
	public USAV_Track getTrack()
	{
		// Each call makes a fresh track and keeps only the latest, which destroyComponent clears
		// so its holders see a null transform.
		track = new USAV_Track(transform,this);
		return track;
	}
	
	public float getShield()
	{
		float sh_p = 0f;
		foreach(USAV_Shield sh in shields)
		{
			// Only active shields add to the total, so destroyed or other-state shields count as
			// zero.
			if(sh.state == eCompState.ACTIVE)
			{
				sh_p += sh.shp_c;
			}
		}
		return sh_p;
	}
	
	public float getHealth()
	{
		return hp;
	}
	
	public float getSpeed()
	{
		return gameObject.rigidbody.velocity.magnitude;
	}
	
	public void setPitch(float _tX)
	{	
		// Maps input -1..1 onto min..max; with -2 and 2, an input of 0.5 gives -2+1.5*4/2 = 1.
		torqueX.y = torqueX.x+(_tX+1f)*(torqueX.z-torqueX.x)/2f;
	}
	
	public void setYaw(float _tY)
	{
		torqueY.y = torqueY.x+(_tY+1f)*(torqueY.z-torqueY.x)/2f;
	}
	
	public void setRoll(float _tZ)
	{
		torqueZ.y = torqueZ.x+(_tZ+1f)*(torqueZ.z-torqueZ.x)/2f;
	}
	
	public void setImpulse(float _impulse)
	{
		foreach(USAV_Engine engine in engines)
		{
			if(engine.state == eCompState.ACTIVE)
			{
				// Only active engines receive the new impulse.
				engine.setImpulse(_impulse);
			}
		}
	}
	
	public void fireWeapons()
	{
		foreach(USAV_Weapon weapon in weapons)
		{
			if(weapon.state == eCompState.ACTIVE)
			{
				weapon.trigger();
			}
		}
	}
	
	public void stopWeapons()
	{
		foreach(USAV_Weapon weapon in weapons)
		{
			if(weapon.state == eCompState.ACTIVE)
			{
				weapon.untrigger();
			}
		}
	}
	
	public float takeShieldDamage(USAV_HitInfo info)
	{
		float damageRemaining = info.damage;
		foreach(USAV_Shield shield in shields)
		{
			if(shield.state == eCompState.ACTIVE)
			{
				// Shields are drained in array order until one absorbs the rest.
				damageRemaining = shield.takeShieldDamage(damageRemaining);
				if(damageRemaining==0f)
				{
					break;	
				}
			}
		}
		// The shield effect appears only when nothing got through, and then only about 80% of the
		// time.
		if(damageRemaining<=0 && UnityEngine.Random.value>fxProbability)
		{
			USAV_PrefabFactory factory = USAV_PrefabFactory.getInstance();
			if(factory!=null)
			{
				factory.instantiateFx(info.pos,info.normal,eFxType.FX_SHIELD_HIT);	
			}
		}
		return damageRemaining;
	}
	
	public override void takeDamage(USAV_HitInfo info)
	{
		// Uses the same shield pass as damage arriving from parts.
		float damageRemaining = takeShieldDamage(info);
		if(damageRemaining>0)
		{
			hp -= damageRemaining;
			if(UnityEngine.Random.value>fxProbability)
			{
				USAV_PrefabFactory factory = USAV_PrefabFactory.getInstance();
				if(factory!=null)
				{
					factory.instantiateFx(info.pos,info.normal,eFxType.FX_ARMOR_HIT);		
				}
			}
			if(hp<=0)
			{
				destroyComponent();
			}
		}
	}
	
	protected override void destroyComponent()
	{
		// This guard makes sure teardown runs only once, even if more damage arrives.
		if(state == eCompState.DESTROYED) return;
		state = eCompState.DESTROYED;
		USAV_PrefabFactory factory = USAV_PrefabFactory.getInstance();
		if(factory!=null)
		{
			factory.instantiateExplosion(transform.position,explosionType);
		}
		if(playerCam!=null)
		{
			// Detaches the player camera so it is not destroyed along with the ship.
			playerCam.transform.parent = null;
		}
		if(track!=null)
		{
			// Clears the shared track so turrets holding it stop aiming at this ship.
			track.trackTransform = null;
			track.shipController = null;
		}
		// Informs the game manager which side lost a ship.
		USAV_GameManager.instance.killShip(shipSide);
		if(playerController!=null)
		{
			// Only a ship with a player controller calls the GUI's overGame.
			USAV_GUI.instance.overGame(false);
		}
		
		Destroy(gameObject);	
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		// Applies the current torque values set by setPitch, setYaw and setRoll, scaled by the
		// fixed step.
		transform.rigidbody.AddRelativeTorque(Vector3.right*torqueX.y*Time.deltaTime);
		transform.rigidbody.AddRelativeTorque(Vector3.up*torqueY.y*Time.deltaTime);
		transform.rigidbody.AddRelativeTorque(Vector3.forward*torqueZ.y*Time.deltaTime);
	}
	
	public override void setAttributes(USAV_ComponentAttributes att)
	{
		base.setAttributes(att);
		USAV_ShipAttributes att_s = (USAV_ShipAttributes) att;
	
		shipType = att_s.shipType;
		shipSide = att_s.shipSide;
		torqueX.x = att_s.torqueX_min;
		torqueX.z = att_s.torqueX_max;
		torqueY.x = att_s.torqueY_min;
		torqueY.z = att_s.torqueY_max;
		torqueZ.x = att_s.torqueZ_min;
		torqueZ.z = att_s.torqueZ_max;
		
		// The rigidbody's physics values come from the same attribute set as the torque limits.
		rigidbody.mass = att_s.mass;
		rigidbody.drag = att_s.drag;
		rigidbody.angularDrag = att_s.angularDrag;
	}
	
		
	public Vector3 getCameraLocation() { return cameraLocation; }
	
	void Start ()
	{
		// Parts are gathered only once here, so parts added later are not seen.
		engines = gameObject.GetComponentsInChildren<USAV_Engine>();
		weapons = gameObject.GetComponentsInChildren<USAV_Weapon>();
		shields = gameObject.GetComponentsInChildren<USAV_Shield>();
		comms = gameObject.GetComponentsInChildren<USAV_Comm>();
		playerController = gameObject.GetComponent<USAV_PlayerController>();
	}
	
	void Awake()
	{
		// Set in Awake so that getParentShip, which returns early for a ship, sees this type in
		// Start.
		type = eCompType.SHIP;
	}
}
