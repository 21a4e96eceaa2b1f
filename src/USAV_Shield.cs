/*
 * Shield part holding a regenerating pool shp_c that refills toward capacity shp. The ship drains
 * this pool first through takeShieldDamage; laser hits on the shield object itself bypass the pool
 * and lower its hp directly.
 */
using UnityEngine;

public class USAV_Shield : USAV_Component 
{
	public float shp_c = 100.0f; 
	
	protected float shp = 100.0f;
	protected float regen = 0.0001f;
	
	void Awake()
	{
		type = eCompType.SHIELD;
	}
	
	// Use this for initialization
	void Start () 
	{
		// The pool starts full at the default capacity; setAttributes resets it to the configured
		// capacity.
		shp_c = shp;
		
		getParentShip();
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
		if(shp_c<shp)
		{
			// Regeneration is a fixed amount per physics step, 0.0001 by default, not scaled by
			// time.
			shp_c+=regen;
		}
		else
		{
			shp_c = shp;
		}
	}
	
	public float takeShieldDamage(float damage)
	{
		// E.g. a pool of 30 hit for 50 empties and returns 20; hit for 20 it keeps 10 and returns
		// 0; an exact 30 empties it and returns 0.
		float damageRemaining = damage - shp_c;
		if(damageRemaining<0)
		{
			shp_c-=damage;		
			damageRemaining = 0.0f;
		}
		else
		{
			shp_c=0.0f;
		}
		return damageRemaining;
			
	}
	
	override public void setAttributes(USAV_ComponentAttributes att)
	{
		base.setAttributes(att);
		USAV_ShieldAttributes att_sh = (USAV_ShieldAttributes)att;
		shp = att_sh.shp;
		regen = att_sh.regen;
		shp_c = shp;
	}
	
	override public void takeDamage(USAV_HitInfo info)
	{
		if(info.damageType == eDamageType.LASER)
		{
			// Lasers damage the shield part's hp without touching the pool.
			hp -= info.damage;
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
				// Any overflow below zero hp goes on to the ship, which runs it through the
				// remaining shields.
				float damageRemaining = System.Math.Abs(hp);
				info.damage = damageRemaining;
				parentShip.takeDamage(info);
			}
		}
		else
		{
			base.takeDamage(info);		
		}
	}
}
