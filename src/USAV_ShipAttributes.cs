/*
 * Ship component attributes, always typed SHIP: ship type and side, mass, drag, angular drag, and
 * minimum and maximum torque for each axis.
 */
using UnityEngine;

public class USAV_ShipAttributes : USAV_ComponentAttributes
{

	public eShipType shipType;
	public eShipSide shipSide;

	public float torqueX_min;
	public float torqueX_max;
	public float torqueY_min;
	public float torqueY_max;
	public float torqueZ_min;
	public float torqueZ_max;
	public float mass;
	public float drag;
	public float angularDrag;

	/// <summary>
	/// The parameter order differs from the field order: mass, drag and angularDrag come before the
	/// six torque limits, which are given as min then max for X, Y and Z.
	/// </summary>
	public USAV_ShipAttributes(float _hp, eShipType _shipType, eShipSide _shipSide, float _mass, float _drag, float _angularDrag, 
	                                float _torqueX_min, float _torqueX_max, float _torqueY_min, float _torqueY_max, float _torqueZ_min, float _torqueZ_max,
	                           	eExplosionType _explosionType) : base(_hp, eCompType.SHIP, _explosionType)
	{
		shipType = _shipType;
		shipSide = _shipSide;
		torqueX_min = _torqueX_min;
		torqueX_max = _torqueX_max;
		torqueY_min = _torqueY_min;
		torqueY_max = _torqueY_max;
		torqueZ_min = _torqueZ_min;
		torqueZ_max = _torqueZ_max;
		mass = _mass;
		drag = _drag;
		angularDrag = _angularDrag;
	}
}
