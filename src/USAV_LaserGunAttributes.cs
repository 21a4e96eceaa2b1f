/*
 * Weapon attributes with no extra fields; the component type defaults to GUN_LASER_S.
 */
using UnityEngine;

public class USAV_LaserGunAttributes : USAV_WeaponAttributes
{
	public USAV_LaserGunAttributes(float _hp, float _period, eExplosionType _explosionType, eCompType compType = eCompType.GUN_LASER_S) : base(_hp, _period, compType, _explosionType)
	{
	}
}
