/*
 * Component attributes for a shield, always typed SHIELD: hit points, shield points shp, and
 * regen.
 */
using UnityEngine;

public class USAV_ShieldAttributes : USAV_ComponentAttributes
{
	public float shp;
	public float regen;

	public USAV_ShieldAttributes(float _hp, float _shp, float _regen, eExplosionType _explosionType) : base(_hp, eCompType.SHIELD, _explosionType)
	{
		shp = _shp;
		regen = _regen;
	}
}
