/*
 * Base weapon attributes: bullet offset, speed, damage and firing period. Only period comes from
 * the constructor; the other fields keep their defaults.
 */
using UnityEngine;

public class USAV_WeaponAttributes : USAV_ComponentAttributes
{
	public float bulletOffset = 1.0f;
	public float bulletSpeed = 1000.0f;
	public float bulletDamage = 10.0f;
	public float period = 0.1f;

	public USAV_WeaponAttributes(float _hp, float _period, eCompType compType, eExplosionType _explosionType) : base(_hp, compType, _explosionType)
	{
		period = _period;
	}
}
