/*
 * Carrier passed with takeDamage messages: the damage amount, the damage type, and copies of the
 * contact position and normal.
 */
using UnityEngine;

public class USAV_HitInfo
{

	public Vector3 pos;
	public Vector3 normal;
	public float damage; 
	public eDamageType damageType;

	public USAV_HitInfo (float _damage, eDamageType _damageType, Vector3 _pos, Vector3 _normal)
	{
		pos = new Vector3(_pos.x, _pos.y, _pos.z);
		normal = new Vector3(_normal.x, _normal.y, _normal.z);
		damage = _damage;
		damageType = _damageType;
	}
}
