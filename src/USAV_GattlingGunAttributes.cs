/*
 * Weapon attributes that add a rot value; the component type defaults to GUN_GATTLING_S unless
 * another is passed.
 */
using UnityEngine;

public class USAV_GattlingGunAttributes : USAV_WeaponAttributes
{
	public float rot;	

	public USAV_GattlingGunAttributes(float _hp, float _rot, float _period, eExplosionType _explosionType, eCompType compType = eCompType.GUN_GATTLING_S) : base(_hp, _period, compType, _explosionType)
	{
		rot = _rot;
	}
}
