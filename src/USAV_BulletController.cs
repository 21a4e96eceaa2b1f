/*
 * Moves a projectile and delivers damage when it strikes something. Start launches it along its
 * forward axis. FixedUpdate counts lifeTime down and destroys the bullet once it expires. The
 * collision callbacks build a USAV_HitInfo from the first contact and send takeDamage to the
 * struck object on layer 8, or to the parent of a struck collider on layer 9.
 */
using UnityEngine;

public class USAV_BulletController : MonoBehaviour
{
	public eDamageType damageType;
	
	public float lifeTime = 5.0f;
	public float bulletSpeed = 100.0f;
	public float bulletDamage = 1.0f;
	/// <summary>
	/// Set on entry so that the exit callback, which also sends damage, stays silent for a bullet
	/// that has already hit.
	/// </summary>
	private bool hasHit = false;
	
	void FixedUpdate ()
	{		
		// Inside FixedUpdate, deltaTime is the fixed step, so with lifeTime 5 the bullet is
		// destroyed after about 5 seconds of physics steps.
		lifeTime -= Time.deltaTime;
		if (lifeTime < 0.0f) 
			Destroy(this.gameObject);
	}

	void Start() 
	{
			// VelocityChange ignores mass, so a bulletSpeed of 100 gives 100 units per second
			// straight away.
			rigidbody.AddForce(transform.forward * bulletSpeed, ForceMode.VelocityChange);
		
	}

	void OnCollisionEnter(Collision collision)
	{
		ContactPoint contact = collision.contacts[0];
		// Only layers 8 and 9 receive damage; a hit on any other layer just destroys the bullet.
		if(contact.otherCollider.gameObject.layer == 8)
		{
			USAV_HitInfo hitInfo = new USAV_HitInfo(bulletDamage, damageType, contact.point, contact.normal);
			contact.otherCollider.gameObject.SendMessage("takeDamage", hitInfo, SendMessageOptions.DontRequireReceiver);
		}
		else
		if(contact.otherCollider.gameObject.layer == 9)
		{
			USAV_HitInfo hitInfo = new USAV_HitInfo(bulletDamage, damageType, contact.point, contact.normal);
			// Layer 9 colliders forward the message to their parent's object instead of their own.
			contact.otherCollider.transform.parent.gameObject.SendMessage("takeDamage", hitInfo, SendMessageOptions.DontRequireReceiver);
		}
		hasHit = true;
		Destroy(this.gameObject);
	}

	void OnCollisionExit(Collision collision)
	{
		// The hit was dealt on entry; separating from the same collider deals none.
		if(hasHit) return;
		ContactPoint contact = collision.contacts[0];
		if(contact.otherCollider.gameObject.layer == 8)
		{
			USAV_HitInfo hitInfo = new USAV_HitInfo(bulletDamage, damageType, contact.point, contact.normal);
			contact.otherCollider.gameObject.SendMessage("takeDamage", hitInfo, SendMessageOptions.DontRequireReceiver);
		}
		else
			if(contact.otherCollider.gameObject.layer == 9)
		{
			USAV_HitInfo hitInfo = new USAV_HitInfo(bulletDamage, damageType, contact.point, contact.normal);
			contact.otherCollider.transform.parent.gameObject.SendMessage("takeDamage", hitInfo, SendMessageOptions.DontRequireReceiver);	
		}
		Destroy(this.gameObject);
	}
}
