/*
 * Thrust part that pushes its parent rigidbody forward every physics step and scales particle
 * force, engine volume and pitch with the requested impulse. Start reads the parent ship's type to
 * choose a pitch range, so the ship must be the direct parent and have shipType set by then.
 */
using UnityEngine;

public class USAV_Engine : USAV_Component 
{
	public float maxImpulse = 10.0f;
	public float impulse;
	public float maxParticleZForce = 0.3f;
	
	ParticleAnimator pAnim;
	float engineVolumeBase = 0.05f;
	float engineVolumeOffset = 0.1f;
	float enginePitchBase = 1.0f;
	float enginePitchOffset = 0.5f;
	
	Vector3 particleZForce = new Vector3(0.0f,0.0f,0.0f);
	
	void Awake()
	{
		type = eCompType.ENGINE;
	}
	
	// Use this for initialization
	void Start () 
	{
		// Taken from the first ParticleAnimator found under this object; setImpulse and
		// destroyComponent both rely on it.
		pAnim = transform.GetComponentInChildren<ParticleAnimator>();
		getParentShip();
		
		if(gameObject.audio != null && parentShip != null)
		{
			switch(parentShip.shipType)
			{
				case eShipType.FIGHTER:
				case eShipType.BOMBER:
					enginePitchBase = gameObject.audio.pitch*2.0f;
					enginePitchOffset = 1.0f;
					break;
				case eShipType.CRUISER:
					enginePitchBase = gameObject.audio.pitch*1.5f;
					enginePitchOffset = 1.0f;
					break;
				case eShipType.BATTLESHIP:
					enginePitchBase = gameObject.audio.pitch*1.0f;	
					enginePitchOffset = 0.1f;
					break;
			}
			// The engine starts at idle: base volume 0.05 and the base pitch picked for this ship
			// type.
			gameObject.audio.pitch = enginePitchBase;
			gameObject.audio.volume = engineVolumeBase;
			gameObject.audio.loop = true;
			gameObject.audio.Play();
		}
	}
	
	void FixedUpdate()
	{
		if (transform.parent != null && transform.parent.rigidbody != null)
		{
			// Force is multiplied by Time.deltaTime, which inside FixedUpdate equals the fixed
			// step.
			transform.parent.rigidbody.AddRelativeForce(Vector3.forward*Time.deltaTime*impulse);
		}
	}
	
	public void setImpulse(float _impulse)
	{
		// Negative requests become zero; there is no upper clamp, so 1 gives maxImpulse and values
		// above 1 give more.
		if(_impulse<0.0f) _impulse = 0.0f;
		impulse = _impulse*maxImpulse;
		
		particleZForce.z = _impulse*maxParticleZForce;
		pAnim.force=particleZForce;
		if(gameObject.audio!=null)
		{
			// At _impulse 1 with the defaults, volume is 0.05+0.1=0.15 and pitch is the base plus
			// the full offset.
			gameObject.audio.volume = engineVolumeBase+_impulse*engineVolumeOffset;
			gameObject.audio.pitch = enginePitchBase+_impulse*enginePitchOffset;
		}
	}
	
	public override void setAttributes(USAV_ComponentAttributes att)
	{
		base.setAttributes(att);
		USAV_EngineAttributes att_e = (USAV_EngineAttributes)att;
		maxImpulse = att_e.maxImpulse;
	}
	
	protected override void destroyComponent()
	{
		base.destroyComponent();
		pAnim.renderer.enabled = false;
		if(audio!=null) audio.enabled = false;	
	}
}
