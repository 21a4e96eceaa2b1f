/*
 * Turret weapon attributes that add rot, accuracy and a Vector2 range for each of X and Y; the
 * component type defaults to GUN_GATTLING_T.
 */
using UnityEngine;

public class USAV_GattlingTurretAttributes : USAV_WeaponAttributes
{
	public float rot;

	public float accuracy;

	public Vector2 constraintY;
	public Vector2 constraintX;
    

	/// <summary>
	/// The constructor takes the X range before the Y range, which is the reverse of the field
	/// order.
	/// </summary>
	public USAV_GattlingTurretAttributes(float _hp, float _rot, float _period, float _accuracy, Vector2 _constraintX, Vector2 _constraintY, eExplosionType _explosionType, eCompType compType = eCompType.GUN_GATTLING_T) : base(_hp, _period, compType, _explosionType)
	{
		rot = _rot;
        accuracy = _accuracy;
        constraintX = _constraintX;
        constraintY = _constraintY;
    }
}
