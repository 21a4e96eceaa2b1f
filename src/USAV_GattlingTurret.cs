/*
 * Self-aiming turret. Every targetAcquisitionTime seconds, LateUpdate asks the game manager for a
 * target within bullet range and picks one of that ship's parts to aim at. On each physics step,
 * FixedUpdate predicts where that part will be, yaws the base and pitches the pivot toward it,
 * clamps both angles and fires while the aim point is in range. Start derives the range from the
 * bullet prefab's speed and lifetime, and the barrel spins while triggered.
 */
using UnityEngine;

public class USAV_GattlingTurret : USAV_Weapon 
{
	public float accuracy = 0.5f;
	public Transform barrelPivot;
	public Transform barrel;
	
	public Vector2 constraintY = new Vector2(-150.0f,150.0f);
	public Vector2 constraintX = new Vector2(-150.0f,0.0f);
	
	Vector3 bulletVelocity;
	float bulletSpeed;
	
	public float targetAcquisitionTime = 5f;
	/// <summary>
	/// Starts above the default 5 s so the first LateUpdate searches for a target straight away.
	/// </summary>
	float timeSinceLastAcquisition = 31f;
	
	public USAV_Track target;
	public Transform targetComponent;
	Vector3 targetPosition;
	Vector3 targetDirection;
	Vector3 targetVelocity = Vector3.zero;
	
	float targetRangeThreshold=80f;
	
	Vector3 rot = new Vector3(0.0f,0.0f,3.0f);
	
	protected void applyConstraints()
	{
		
		// y component
		float y = transform.localRotation.eulerAngles.y;
		// Euler angles come back as 0..360; shifting values above 180 gives a signed angle, so 350
		// becomes -10.
		if(y>180.0f) y-=360.0f;
		if(y < constraintY.x)
		{
			// Hitting a limit stops firing for this step and pins the base at that limit.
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
		// Same signed conversion for the pivot's pitch, whose default range is -150..0.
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
		type = eCompType.GUN_GATTLING_T;
		barrelPivot = transform.Find("gun_pivot");
		barrel = transform.Find("gun_pivot/gun_barrel");
		getMuzzle();	
		target = null;
		targetComponent = null;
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
		// Range a bullet covers before it expires, e.g. speed 100 over lifetime 2 s gives 200.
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
			// Noise scales the distance by up to ±(1-accuracy); at accuracy 0.5, 100 becomes
			// anything from 50 to 150.
			dist *= (1.0f+(1.0f-accuracy)*(2.0f*Random.value-1.0f));
			// The target's speed is subtracted whatever its direction, as an estimate of closing
			// speed.
			float speed = bulletSpeed-targetVelocity.magnitude;
			speed *= (1.0f+(1.0f-accuracy)*(2.0f*Random.value-1.0f));
			// Travel time t sets the lead: the aim point is the part's position moved forward by
			// velocity times t.
			float t = dist/(speed);
			targetPosition = targetComponent.position+targetVelocity*t;
			// The direction is in turret-local space, so its yaw is the turn still needed on this
			// step.
			targetDirection = transform.InverseTransformDirection((targetPosition-transform.position).normalized);
			Vector3 eulerAngles = Quaternion.LookRotation(targetDirection).eulerAngles;
			transform.Rotate(Vector3.up,eulerAngles.y);
			// Pitch becomes a change from the pivot's current angle before it is applied.
			eulerAngles.x-=barrelPivot.transform.localRotation.eulerAngles.x;
			barrelPivot.transform.Rotate(Vector3.right,eulerAngles.x);
			
			// Set before applyConstraints so that an angle hitting a limit can switch it back off.
			triggered=true;
			
			applyConstraints();
			fire();
		}
		
		// The acquisition timer runs whether or not a target is held.
		timeSinceLastAcquisition += Time.deltaTime;
	}
	
	void LateUpdate()
	{
		if(timeSinceLastAcquisition > targetAcquisitionTime && parentShip!=null)
		{
			timeSinceLastAcquisition = 0f;
			// The search uses the parent ship's type and side; with no parent ship, acquisition
			// never happens.
			target = USAV_GameManager.instance.fetchTarget(transform.position,targetRangeThreshold,parentShip.shipType,parentShip.shipSide);
			if(target!=null)
			{
				// A ship part, or the hull itself when no part remains, becomes the actual aim
				// point.
				targetComponent = target.shipController.getTurretTarget();
			}
		}
	}
	
	override protected void fire()
	{
		// Shots are only taken when the last predicted aim point lies inside bullet range.
		if(Vector3.Distance(targetPosition,transform.position) < targetRangeThreshold)
		{
			base.fire();
		
			if(triggered)
			{
				// Barrel spin happens only on in-range steps while triggered.
				barrel.transform.Rotate(rot);
			}
		}
	}
	
	override public void setAttributes(USAV_ComponentAttributes att)
	{
		base.setAttributes(att);
		USAV_GattlingTurretAttributes att_gt = (USAV_GattlingTurretAttributes)att;
		rot.z = att_gt.rot;
		accuracy = att_gt.accuracy;
		constraintX = att_gt.constraintX;
		constraintY = att_gt.constraintY;
	}
}
