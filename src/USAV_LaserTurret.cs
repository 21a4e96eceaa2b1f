/*
 * Self-aiming laser turret. On a timer, LateUpdate acquires a target ship in range through the
 * game manager and picks one of its parts. On each physics step, FixedUpdate leads that part by
 * its velocity, turns the base and the pivot toward the aim point, clamps both angles and fires
 * through the shared weapon logic if the point is within range. Range is set in Start from the
 * bullet prefab's speed times lifetime.
 */
using UnityEngine;

public class USAV_LaserTurret : USAV_Weapon 
{
	public float accuracy = 0.5f;
	public Transform barrelPivot;
	public Transform barrel;
	
	public Vector2 constraintY = new Vector2(-150.0f,150.0f);
	public Vector2 constraintX = new Vector2(0.0f,90.0f);
	
	Vector3 bulletVelocity;
	float bulletSpeed;
	
	public float targetAcquisitionTime = 5f;
	/// <summary>
	/// Set above the default 5 s acquisition time so a target is looked for on the very first
	/// LateUpdate.
	/// </summary>
	float timeSinceLastAcquisition = 31f;
	
	public USAV_Track target;
	public Transform targetComponent;
	Vector3 targetPosition;
	Vector3 targetDirection;
	Vector3 targetVelocity = Vector3.zero;
	
	/// <summary>
	/// Overwritten in Start from the bullet prefab, so an inspector value does not last.
	/// </summary>
	public float targetRangeThreshold=80f;
	
	protected void applyConstraints()
	{
		
		// y component
		float y = transform.localRotation.eulerAngles.y;
		// Converts 0..360 to a signed angle, e.g. 200 becomes -160, before comparing with the
		// limits.
		if(y>180.0f) y-=360.0f;
		if(y < constraintY.x)
		{
			// Going past a limit cancels firing for this step and snaps the base to the limit.
			triggered = false;
			transform.localEulerAngles = (Vector3.up*constraintY.x);
		}
		else if(y>constraintY.y)
		{
			triggered = false;
			transform.localEulerAngles = (Vector3.up*constraintY.y);
		}
		
		// x component
		float x = barrelPivot.transform.localRotation.eulerAngles.x;
		// Pivot pitch uses the same conversion; here the default allowed range is 0..90.
		if(x>180.0f) x-=360.0f;
		if(x < constraintX.x)
		{
			triggered = false;
			barrelPivot.transform.localEulerAngles = (Vector3.right*constraintX.x);
		}
		else if(x>constraintX.y)
		{
			triggered = false;
			barrelPivot.transform.localEulerAngles = (Vector3.right*constraintX.y);
		}
	}
	
	void Awake()
	{
		type = eCompType.GUN_LASER_T;
		barrelPivot = transform.Find("gun_pivot");
		barrel = transform.Find("gun_pivot/gun_barrel");
		getMuzzle();	
	}
		
	public void lockTarget(USAV_Track _target)
	{
		target = _target;
	}
	
	public void unlockTarget()
	{
		target = null;
	}

	// Use this for initialization
	void Start ()
	{
		getParentShip();
		USAV_BulletController bCont = bullet.GetComponent<USAV_BulletController>();
		bulletSpeed = bCont.bulletSpeed;
		// E.g. bullet speed 50 and lifetime 3 s give a range of 150.
		targetRangeThreshold = bulletSpeed * bCont.lifeTime;
		
		triggered = true;
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		if(target!=null && target.trackTransform!=null && targetComponent!=null)
		{
			targetVelocity=Vector3.zero;
			if(target.trackTransform.rigidbody!=null)
			{
				targetVelocity = target.trackTransform.rigidbody.velocity;
			}
			float dist = (targetComponent.position - transform.position).magnitude;
			// Up to ±(1-accuracy) random error on distance; accuracy 1 removes it.
			dist *= (1.0f+(1.0f-accuracy)*(2.0f*Random.value-1.0f));
			float speed = bulletSpeed-targetVelocity.magnitude;
			// Speed gets its own independent random error, so the lead time varies from shot to
			// shot.
			speed *= (1.0f+(1.0f-accuracy)*(2.0f*Random.value-1.0f));
			float t = dist/(speed);
			// The lead point is the part's position plus its velocity times the estimated flight
			// time.
			targetPosition = targetComponent.position+targetVelocity*t;
			targetDirection = transform.InverseTransformDirection((targetPosition-transform.position).normalized);
			// The look rotation of the local direction gives the yaw still needed, which is
			// applied as a relative turn.
			Vector3 eulerAngles = Quaternion.LookRotation(targetDirection).eulerAngles;
			transform.Rotate(Vector3.up,eulerAngles.y);
			// Pitch is applied as the difference from the pivot's current angle.
			eulerAngles.x-=barrelPivot.transform.localRotation.eulerAngles.x;
			barrelPivot.transform.Rotate(Vector3.right,eulerAngles.x);
			
			// Re-armed on every tracked step; applyConstraints may clear it straight after.
			triggered=true;
			
			applyConstraints();
			fire();
		}
		
		// Counts toward the next target search even when nothing is tracked.
		timeSinceLastAcquisition += Time.deltaTime;
	}
	
	void LateUpdate()
	{
		if(timeSinceLastAcquisition > targetAcquisitionTime && parentShip!=null)
		{
			timeSinceLastAcquisition = 0f;
			// With no parent ship, this search is skipped and the turret stays idle.
			target = USAV_GameManager.instance.fetchTarget(transform.position,targetRangeThreshold,parentShip.shipType,parentShip.shipSide);
			if(target!=null)
			{
				// Chosen from the ship's shields first, then its other parts, at random.
				targetComponent = target.shipController.getTurretTarget();
			}
		}
	}
	
	override protected void fire()
	{
		// Compares the stored aim point, not the part's live position, with the range.
		if(Vector3.Distance(targetPosition,transform.position) < targetRangeThreshold)
		{
			base.fire();
		}
	}
	
	override public void setAttributes(USAV_ComponentAttributes att)
	{
		base.setAttributes(att);
		USAV_LaserTurretAttributes att_lt = (USAV_LaserTurretAttributes)att;
		accuracy = att_lt.accuracy;
		constraintX = att_lt.constraintX;
		constraintY = att_lt.constraintY;
	}
	
}
