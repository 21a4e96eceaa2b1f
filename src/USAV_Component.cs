/*
 * Base for ship parts that take hits. A hit goes first through the parent ship's shields, and only
 * what is left lowers this part's hp; at zero hp the part is marked destroyed and hidden, and the
 * overflow goes to the ship's own takeDamage. Subclasses set type in Awake so it is ready when
 * Start calls getParentShip.
 */
using UnityEngine;

public class USAV_Component : MonoBehaviour 
{
	public float hp;
	public const float contactDamage = 10.0f;
	public const float fxProbability = 0.2f;
	
	protected USAV_Ship parentShip;
	protected eCompType type;	
	
	protected eExplosionType explosionType;

	public eCompState state;
	
	virtual public void setAttributes(USAV_ComponentAttributes att)
	{
		hp = att.hp;
		explosionType = att.explosionType;
	}
	
	protected void getParentShip()
	{
		if(type==eCompType.SHIP) return; //target is a ship so it doesnt have a parent
		// Expects the part to be a direct child of the object holding USAV_Ship.
		parentShip = transform.parent.GetComponent<USAV_Ship>();
	}

	virtual public void takeDamage(USAV_HitInfo info)
	{
		if(parentShip == null)
		{
			Debug.Log("Taken damage but I dont have a parent ship!!!");
			return;
		}
		float damageRemaining = parentShip.takeShieldDamage(info);
		
		if(damageRemaining>0)
		{
			hp -= damageRemaining;
			// fxProbability is the chance of skipping the effect, so a hit effect appears about
			// 80% of the time.
			if(Random.value>fxProbability)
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
				// Overflow below zero is passed on: hp 4 hit for 10 leaves -6, so the ship
				// receives 6.
				damageRemaining = System.Math.Abs(hp);
				info.damage = damageRemaining;
				// The ship's takeDamage runs its own shield pass again on this overflow.
				parentShip.takeDamage(info);
			}
		}
	}
	
	protected virtual void destroyComponent()
	{
		state = eCompState.DESTROYED;
		USAV_PrefabFactory factory = USAV_PrefabFactory.getInstance();
		if(factory!=null)
		{
			factory.instantiateExplosion(transform.position,explosionType);
		}
		gameObject.SetActiveRecursively(false);
	}
	
	void OnCollisionStay(Collision collision)
	{
		// Only the first contact point is used; ongoing contact deals contactDamage 10 on each
		// physics step.
		ContactPoint contact = collision.contacts[0];
		if(contact.otherCollider.gameObject.layer == 9 || contact.otherCollider.gameObject.layer == 8) //bullet layer == 9 or asteroid layer == 8
		{
			USAV_HitInfo info = new USAV_HitInfo(contactDamage,eDamageType.BULLET,contact.point,contact.normal);	
			takeDamage(info);
		}
	}
	
}
