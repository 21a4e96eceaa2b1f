/*
 * Communications part: tags its type on Awake and finds its parent ship on Start.
 */
using UnityEngine;

public class USAV_Comm : USAV_Component 
{
	
	void Awake()
	{
		type = eCompType.COMM;
	}
	
	// Use this for initialization
	void Start ()
	{
		getParentShip();	
	}
	
	override public void setAttributes(USAV_ComponentAttributes att)
	{
		base.setAttributes(att);
	}
		
}
