using UnityEngine;

public class USAV_LaserTurretAttributes : USAV_WeaponAttributes
{
	public float accuracy;

	public Vector2 constraintY;
	public Vector2 constraintX;
    

	/// <summary>
	/// Defaults to the laser turret type unless a component type is given.
	/// </summary>
	public USAV_LaserTurretAttributes(float _hp, float _period, float _accuracy, Vector2 _constraintX, Vector2 _constraintY, eExplosionType _explosionType, eCompType compType = eCompType.GUN_LASER_T) : base(_hp, _period, compType, _explosionType)
	{
        accuracy = _accuracy;
        constraintX = _constraintX;
        constraintY = _constraintY;
    }
}
