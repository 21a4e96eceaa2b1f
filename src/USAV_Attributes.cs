/*
 * Plain data holders for component settings: the protected base constructor stores hit points,
 * component kind and explosion kind, and each subclass passes its own fixed kind up to it.
 */
using UnityEngine;

public class USAV_ComponentAttributes 
{
	public float hp;
	public eCompType type;
	public eExplosionType explosionType;
	
	protected USAV_ComponentAttributes(float _hp, eCompType _type, eExplosionType _explosionType)
	{
		hp = _hp;
		type = _type;
		explosionType = _explosionType;
	}
}

public class USAV_EngineAttributes : USAV_ComponentAttributes
{
	/// <summary>
	/// Copied into USAV_Engine.maxImpulse by its setAttributes.
	/// </summary>
	public float maxImpulse;
	
	public USAV_EngineAttributes(float _hp, float _maxImpulse, eExplosionType _explosionType) : base(_hp,eCompType.ENGINE,_explosionType)
	{
		maxImpulse = _maxImpulse;
	}
}

public class USAV_CommAttributes : USAV_ComponentAttributes
{
	public USAV_CommAttributes(float _hp, eExplosionType _explosionType) : base(_hp,eCompType.COMM,_explosionType)
	{
		
	}
}
